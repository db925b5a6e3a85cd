/*
 * Checks persistence and game rules by calling the game's singletons, daos and data classes
 * directly, without loading any scene. xUnit makes a new instance per test, so each test gets its
 * own GameTest save folder. The first Save() in a test therefore builds the starting save: 300
 * coins, unit 1 in party slot 1, and only stage 1 unlocked. Later Save() calls reload whatever
 * data.Save() wrote. The party and stage tests call MasterDataManager.Instance.Initialize
 * themselves before using the loaded tables.
 */
using System;
using System.Collections.Generic;
using Generic.Events;
using Xunit;

// Save data, master data and the gacha, party and stage rules, through the game's own classes.
public class DataTests : GameTest
{
    [Fact]
    public void FirstLoadMakesTheStartingSaveAndReloadsIt()
    {
        UserData first = Save();
        Assert.Equal(300, first.coin);
        Assert.Equal(1, first.PartyMember[1].UnitId);
        Assert.Equal(new[] { 1 }, first.StageData.ConvertAll(s => s.Id));
        first.coin = 1234;
        first.Story[2] = new UserStoryData(2);
        first.Save();

        // The reload must return the changed coin and story entry, and Units[0] holding unit 1
        // shows that the starting unit list also survives the round trip.
        UserData again = Save();
        Assert.Equal(1234, again.coin);
        Assert.Equal(1, again.Units[0].UnitId);
        Assert.Equal(2, again.Story[2].Id);

        // config.Save() is never called here, so these asserts pass only if the setters write
        // through or Load returns the same object; SoundOn is set and soundOn is read back.
        UserConfig config = SaveDataManager.Instance.Load<UserConfig>();
        config.performanceSimple = true;
        config.SoundOn = false;
        Assert.False(SaveDataManager.Instance.Load<UserConfig>().soundOn);
        Assert.True(SaveDataManager.Instance.Load<UserConfig>().performanceSimple);
    }

    [Fact]
    public void MasterDataLoadsEveryTableAndTheDaosFindRows()
    {
        // Counting "complete" proves Initialize fires it exactly once, and RemoveAllListeners
        // stops later initializations from touching the counter.
        int completes = 0;
        MasterDataManager.Instance.AddListener("complete", e => completes++);
        MasterDataManager.Instance.Initialize();
        MasterDataManager.Instance.RemoveAllListeners();
        Assert.Equal(1, completes);
        Assert.Equal(9, MasterDataManager.Instance.StageData.Count);
        Assert.Equal(16, MasterDataManager.Instance.Unit.Count);
        Assert.Equal(9, MasterDataManager.Instance.Story.Count);
        Assert.NotEmpty(MasterDataManager.Instance.StageLayoutData);
        Assert.NotEmpty(MasterDataManager.Instance.GachaUnit);
        Assert.Equal(16, new UnitDao().Get(16).id);
        Assert.Equal(1, new LordUnitDao().Get(1).id);
        Assert.Equal(9, new StageDao().GetStage(9, 1).id);
        Assert.NotEmpty(new StoryDao().Get(1).text);
        // The daos handle a missing id differently: the unit dao throws, while the enemy dao gives
        // null.
        Assert.Throws<InvalidOperationException>(() => new UnitDao().Get(99));
        Assert.Null(new EnemyUnitDao().Get(99));
    }

    [Fact]
    public void GachaTakesItsPriceMarksNewUnitsAndRefusesWithoutCoinsOrTwice()
    {
        UserData data = Save();
        data.coin = 299;
        data.Save();
        // 299 is one coin short of the 300 price, so Play is refused and nothing is charged.
        Assert.False(Gacha.Instance.Play());
        data.coin = 300 * 30;
        data.Save();
        int plays = 0;
        Gacha.Instance.AddListener(GachaEvent.PLAY, e => plays++);
        var owned = new HashSet<int> { 1 };
        // 9000 coins pay for exactly 30 draws. Each draw is refused a second time until
        // ClearPlayed is called. newCharacter must be true exactly when owned.Add reports an id
        // not held before, starting from unit 1.
        for (int i = 0; i < 30; i++)
        {
            Assert.True(Gacha.Instance.Play());
            Assert.False(Gacha.Instance.Play());
            Assert.Equal(owned.Add(Gacha.Instance.resultUnit.id), Gacha.Instance.newCharacter);
            Gacha.Instance.ClearPlayed();
        }
        Assert.Equal(30, plays);
        Assert.Equal(0, Save().coin);
        // Duplicate draws add no unit, so the saved list grows only by the new ids.
        Assert.Equal(owned.Count, Save().Units.Count);
        Gacha.Instance.Release();
    }

    [Fact]
    public void PartyReplacesASlotAndRefusesAMember()
    {
        MasterDataManager.Instance.Initialize();
        Party party = Party.Instance;
        party.Initialize();
        // Unit 1 already sits in slot 1 of the starting party, so putting it into slot 2 as well
        // is refused.
        Assert.False(party.Replace(2, 1));
        Assert.True(party.Replace(2, 5));
        Assert.True(party.Replace(1, 3));
        // Unit 3 replaces unit 1 in slot 1, so unit 1 is the one put out.
        Assert.Equal(1, party.OutMemberUnitId);
        Assert.Equal(3, Save().PartyMember[1].UnitId);
        Assert.Equal(5, Save().PartyMember[2].UnitId);
        UnitDao units = new UnitDao();
        // The totals count units 3 and 5 alone, so any other slot adds nothing to either value.
        Assert.Equal(units.Get(3).cannonDurability + units.Get(5).cannonDurability, party.Durability);
        Assert.Equal(units.Get(3).cannonInterval + units.Get(5).cannonInterval, party.Interverl);
    }

    [Fact]
    public void ClearingAStageUnlocksTheNextOnceAndTheLastNothing()
    {
        MasterDataManager.Instance.Initialize();
        Stage stage = new Stage();
        stage.Initialize(1);
        stage.Clear();
        // A repeated Clear of stage 1 must not add a second stage 2 entry.
        stage.Clear();
        Assert.Equal(new[] { 1, 2 }, Save().StageData.ConvertAll(s => s.Id));
        Stage last = new Stage();
        last.Initialize(9);
        // Stage 9 is the last of the nine stage rows loaded above, so clearing it unlocks nothing
        // and the count stays at 2.
        last.Clear();
        Assert.Equal(2, Save().StageData.Count);
    }
}
