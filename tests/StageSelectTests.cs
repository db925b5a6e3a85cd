/*
 * Drives the stage select scene through the GameTest helpers. Each test edits the save before
 * loading the scene, then advances simulated time with Run between taps and presses. It checks the
 * shown lines from Lines(), whose first line names the scene, and the data read back through
 * Save(). Enter and Open wrap the repeated sequences, and Unit reads the master data the
 * assertions compare against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The stage select scene, one test per job of its screens and buttons.
public class StageSelectTests : GameTest
{
    /// <summary>
    /// Loads the save, lets the caller change it and writes it back before LoadScene, so the scene
    /// starts from the changed data; the one second of Run lets the scene settle before any tap.
    /// </summary>
    void Enter(Action<UserData> change = null)
    {
        UserData data = Save();
        if (change != null)
        {
            change(data);
        }
        data.Save();
        LoadScene("StageSelect");
        Run(1f);
    }

    // A tap, then time for the screen's fade-in.
    void Open(string button)
    {
        Click(button);
        Run(0.6f);
    }

    /// <summary>
    /// Reads a unit's master row by id, so assertions can match the shown model name and texts.
    /// </summary>
    static MasterUnitDto Unit(int id)
    {
        return new UnitDao().Get(id);
    }

    [Fact]
    public void TopMenuOpensTheScreensAndTheGachaOnlyWith300Coins()
    {
        UserData data = Save();
        // 120 coins is below the gacha's 300, which the shortage popup later shows as "120/300".
        data.coin = 120;
        data.Save();
        LoadScene("StageSelect");
        // Only 0.1 s has passed, and the assertion below expects a tap this early to open no
        // screen.
        Run(0.1f);
        Click("StageButton");
        Run(1f);
        Assert.DoesNotContain("[StageSelectReturnButton]", Lines());

        // The return tap comes with no time run after the open tap, and the stage screen is still
        // shown half a second later.
        Click("StageButton");
        Click("StageSelectReturnButton");
        Run(0.5f);
        Assert.Contains("[StageSelectReturnButton]", Lines());
        Open("StageSelectReturnButton");
        // Each pair is a top menu button and the return button of the screen it opens; opening
        // hides the menu button and returning brings it back.
        foreach ((string button, string screen) in new[] { ("StageButton", "StageSelectReturnButton"),
            ("StoryButton", "StoryReturnButton"), ("SettingButton", "SettingReturnButton") })
        {
            Open(button);
            List<string> lines = Lines();
            Assert.Contains("[" + screen + "]", lines);
            Assert.DoesNotContain("[" + button + "]", lines);
            Open(screen);
            Assert.Contains("[" + button + "]", Lines());
        }

        // Back and forth quickly: the screen hidden a moment ago stays shown.
        Click("StageButton");
        Run(0.35f);
        Click("StageSelectReturnButton");
        Run(0.35f);
        Open("StageButton");
        Run(0.5f);
        Assert.Contains("[StageSelectReturnButton]", Lines());
        Open("StageSelectReturnButton");

        Open("GachaButton");
        List<string> shortage = Lines();
        // The first line still names StageSelect, so the tap with too few coins stayed in the
        // scene and only raised the popup.
        Assert.Equal("[scene StageSelect]", shortage[0]);
        Assert.Contains("ガチャを引くためのコインが / 不足しています(120/300コイン)", shortage);
        // The coins are saved while the popup is open, so the next gacha tap reads 300 and changes
        // scene.
        data.coin = 300;
        data.Save();
        Open("PopupCloseButton");
        Click("GachaButton");
        Run(1.5f);
        Assert.Equal("[scene Gacha]", Lines()[0]);
    }

    [Fact]
    public void StageListShowsTheUnlockedStagesAndOneStartsItsBattle()
    {
        // With stages 2 and 3 added, three stage buttons match the pattern, while stage 4 has no
        // button.
        Enter(data => { data.StageData.Add(new UserStageData(2)); data.StageData.Add(new UserStageData(3)); });
        Open("StageButton");
        List<string> lines = Lines();
        Assert.Equal(3, lines.Count(line => Regex.IsMatch(line, @"^\[Stage\d+Button\]$")));
        Assert.Contains("[Stage3Button]", lines);
        Assert.DoesNotContain("[Stage4Button]", lines);

        Click("Stage2Button");
        Run(1.5f);
        Assert.Equal("[scene Battle]", Lines()[0]);
        // The battle scene's parameter carries the tapped stage's id, 2.
        Assert.Equal(2, ((BattleSceneParameter)Scene.Parameter).id);
    }

    [Fact]
    public void PartySlotTakesAnOwnedUnitNotInTheParty()
    {
        Enter(data => { data.Units.Add(new AllyUnitData(3)); data.Units.Add(new AllyUnitData(4)); });
        Open("StageButton");
        // Slot 1 shows unit 1's icon before anything is added to the party.
        Assert.Contains("image kjs_icon_001", Lines());
        Open("PartySlot2Button");
        Assert.Contains("image kjs_icon_003", Lines());
        Assert.DoesNotContain("image kjs_icon_005", Lines());

        // A 0.1 s press acts as a tap: unit 1 is in the party already and unit 5 isn't shown, so
        // slot 2 stays empty.
        Do("press UnitIcon1 0.1");
        Do("press UnitIcon5 0.1");
        Assert.False(Save().PartyMember.ContainsKey(2));
        Do("press UnitIcon3 0.1");
        Assert.Equal(3, Save().PartyMember[2].UnitId);
        // Unit 4 replaces unit 3 in slot 2, so the "編成中" mark appears twice, for units 1 and 4.
        Do("press UnitIcon4 0.1");
        Assert.Equal(4, Save().PartyMember[2].UnitId);
        Assert.Equal(2, Lines().Count(line => line == "編成中"));

        Open("MemberSelectReturnButton");
        Open("StageButton");
        List<string> lines = Lines();
        // The line after a slot's button is its icon, so the reopened list shows unit 4 in slot 2.
        Assert.Equal("image kjs_icon_004", lines[lines.IndexOf("[PartySlot2Button]") + 1]);
    }

    [Fact]
    public void LongPressShowsTheUnitDetailAndItsTwoTexts()
    {
        Enter();
        Open("StageButton");
        Open("PartySlot1Button");
        // A one second press opens the unit detail instead of choosing the unit.
        Do("press UnitIcon1 1");
        MasterUnitDto unit = Unit(1);
        List<string> lines = Lines();
        Assert.Contains("model " + unit.unitPrefab, lines);
        Assert.Contains(unit.flavorText, lines);
        Assert.DoesNotContain("[MemberSelectReturnButton]", lines);
        GameObject model = Commands.FindActive(unit.unitPrefab);
        Assert.Equal("DetailUnit", model.transform.parent.name);
        // After one more second the rotation differs, so the model turns by itself.
        Quaternion before = model.transform.rotation;
        Run(1f);
        Assert.NotEqual(before, model.transform.rotation);

        // Each tap switches between the flavor and finisher texts, so two taps return to the
        // flavor text.
        Click("TextChangeButton");
        Assert.Contains(unit.finisherText, Lines());
        Assert.DoesNotContain(unit.flavorText, Lines());
        Click("TextChangeButton");
        Assert.Contains(unit.flavorText, Lines());

        Open("UnitDetailReturnButton");
        Assert.Contains("[MemberSelectReturnButton]", Lines());
        Assert.Null(Commands.FindActive(unit.unitPrefab));
        Open("MemberSelectReturnButton");
        Assert.Contains("[StageButton]", Lines());
    }

    [Fact]
    public void StoriesShowTheOpenedStoriesTexts()
    {
        // Only stories 2 and 5 are opened, so story 1's text must be absent.
        Enter(data => { data.Story[2] = new UserStoryData(2); data.Story[5] = new UserStoryData(5); });
        Open("StoryButton");
        StoryDao dao = new StoryDao();
        List<string> lines = Lines();
        Assert.Contains(dao.Get(2).text, lines);
        Assert.Contains(dao.Get(5).text, lines);
        Assert.DoesNotContain(dao.Get(1).text, lines);
    }

    [Fact]
    public void HowToPlayTurnsItsFourPagesAndCloses()
    {
        Enter();
        Open("HowToPlayButton");
        Assert.Contains("[HowToPlayRightButton]", Lines());
        Assert.DoesNotContain("[HowToPlayLeftButton]", Lines());
        // Three turns from page 1 reach page 4, where the right button hides; page 1 shows no left
        // button.
        for (int i = 0; i < 3; i++)
        {
            Open("HowToPlayRightButton");
        }
        Assert.Contains("[HowToPlayLeftButton]", Lines());
        Assert.DoesNotContain("[HowToPlayRightButton]", Lines());
        Open("HowToPlayLeftButton");
        Assert.Contains("[HowToPlayRightButton]", Lines());

        Open("HowToPlayCloseButton");
        Assert.DoesNotContain("[HowToPlayCloseButton]", Lines());
    }

    [Fact]
    public void CreditsAndThePopupWindowOpenAndClose()
    {
        Enter();
        Open("CreditButton");
        Assert.Contains("[CreditCloseButton]", Lines());
        Assert.Contains(Lines(), line => line.StartsWith("クレジット"));
        Open("CreditCloseButton");
        Assert.DoesNotContain("[CreditCloseButton]", Lines());

        // AddCoinButton also opens the popup that PopupCloseButton closes.
        Open("AddCoinButton");
        Assert.Contains("[PopupCloseButton]", Lines());
        Open("PopupCloseButton");
        Assert.DoesNotContain("[PopupCloseButton]", Lines());
    }

    [Fact]
    public void SettingsSaveSoundAndSimpleMode()
    {
        Enter();
        // The starting simple mode is recorded so the check after the toggle holds whichever value
        // it began with.
        bool simple = SaveDataManager.Instance.Load<UserConfig>().performanceSimple;
        Open("SettingButton");
        Assert.Contains("サウンド ON", Lines());

        Click("SoundButton");
        Click("SimpleModeButton");
        UserConfig config = SaveDataManager.Instance.Load<UserConfig>();
        Assert.False(config.soundOn);
        Assert.True(SoundManager.Instance.Mute);
        Assert.Equal(!simple, config.performanceSimple);
        Assert.Contains("サウンド OFF", Lines());
        Assert.Contains("簡易モード " + (simple ? "OFF" : "ON"), Lines());

        Click("SoundButton");
        Assert.True(SaveDataManager.Instance.Load<UserConfig>().soundOn);
        Assert.False(SoundManager.Instance.Mute);
    }

    [Fact]
    public void DebugButtonsSaveCoinsCharactersAndStages()
    {
        Enter();
        Click("AddCoinButton");
        // A new save's 300 coins plus 1000 give 1300.
        Assert.Equal(1300, Save().coin);
        Assert.Contains("コイン+1000 / [デバッグ用]", Lines());
        Click("AllCharacterButton");
        // The ids are sorted before comparing, so only the set 1 to 16 matters, not the saved
        // order.
        Assert.Equal(Enumerable.Range(1, 16), Save().Units.Select(unit => unit.UnitId).OrderBy(id => id));
        Assert.Contains("キャラクターを全キャラゲット / [デバッグ用]", Lines());
        Click("ClearAllStageButton");
        // Clearing all stages leaves nine stage entries and nine story entries.
        Assert.Equal(9, Save().StageData.Count);
        Assert.Equal(9, Save().Story.Count);
        Assert.Contains("ステージを全開放 / [デバッグ用]", Lines());
    }

    [Fact]
    public void TheFirstBannerShowsItAndLaterOnesSetItsVisibility()
    {
        // Resetting the static viewId and the plugin's counters makes the banner in this scene
        // count as the first one shown.
        typeof(BannerAdvertisement).GetField("viewId", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        IMobileSdkAdsUnityPlugin.Reset();
        Enter();
        Assert.Equal(1, IMobileSdkAdsUnityPlugin.ShownCount);
        Assert.True(IMobileSdkAdsUnityPlugin.BannerVisible);

        GameObject hidden = new GameObject("HiddenBanner");
        hidden.SetActive(false);
        // The component is added while its object is inactive, so display is false before it
        // wakes; activating it hides the banner without a second show.
        hidden.AddComponent<BannerAdvertisement>().display = false;
        hidden.SetActive(true);
        Assert.Equal(1, IMobileSdkAdsUnityPlugin.ShownCount);
        Assert.False(IMobileSdkAdsUnityPlugin.BannerVisible);
    }
}
