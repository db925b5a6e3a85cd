using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The battle (issues 6 and 7) as the host builds it: stage 1 with the starting party (unit 1) unless a test sets
// another, the cannon at the SOUTH side. Screen points are 540x960 from the bottom left, seen from the cannon.
public class BattleTests : GameTest
{
    // The castle's face spans about x 180..360, y 400..610 on screen.
    const string LeftEnemy = "tap 29 418";    // the type 1 enemy at (-5, 0, -9)
    const string RightEnemy = "tap 511 418";  // the type 2 enemy at (5, 0, -9), behind the lord's SOUTH place

    void StartBattle()
    {
        LoadScene("Battle", new BattleSceneParameter(1));
        Run(4f);
    }

    // Taps across the castle's face, one shot per attack interval, until done (or the shots run out).
    void FireAtCastle(Func<bool> done, int shots = 300)
    {
        for (int i = 0; i < shots && !done(); i++)
        {
            Assert.Equal("", Do(string.Format("tap {0} {1}", 180 + 36 * (i % 6), 415 + 36 * (i / 6 % 6))));
            Run(0.3f);
        }
    }

    static int ActiveCount(string name)
    {
        return EngineHost.LiveObjects.Count(go => go && go.activeInHierarchy && go.name == name);
    }

    static bool Shown(string name)
    {
        return Commands.FindActive(name) != null;
    }

    static string TextOf(string name)
    {
        return Commands.FindActive(name).GetComponent<Text>().text;
    }

    static int Active()
    {
        return int.Parse(TextOf("VoxelActiveCount").Split(':').Last());
    }

    static float PlayerHp()
    {
        return Commands.FindActive("PlayerHitPointGauge").GetComponent<EnergyBar>().valueCurrent;
    }

    void WaitFor(Func<bool> done, float seconds)
    {
        for (float t = 0f; t < seconds && !done(); t += 0.5f)
        {
            Run(0.5f);
        }
        Assert.True(done());
    }

    static int EnemiesStanding()
    {
        return ActiveCount("ShortRangeEnemyUnit") + ActiveCount("MiddleRangeEnemyUnit") + ActiveCount("LongRangeEnemyUnit");
    }

    static string EnemyGauges()
    {
        return string.Join(" ", EngineHost.LiveObjects.Where(go => go.activeInHierarchy && go.name == "EnemyHitPointGauge")
            .Select(go => go.GetComponent<EnergyBar>().valueCurrent).OrderBy(v => v));
    }

    static Color IconColor(int slot)
    {
        return Commands.FindActive("UnitIcon" + slot + "Image").GetComponent<Image>().color;
    }

    // To the NORTH side, where no enemy of stage 1 stands, so nothing shoots the cannon.
    void TurnNorth()
    {
        Do("drag 100");
        Run(1f);
        Do("drag 100");
        Run(1f);
    }

    // Taps at an enemy until one more is down; an enemy may be jumping as it fires, or the lord may stand in front.
    void Kill(string enemy)
    {
        int standing = EnemiesStanding();
        for (int i = 0; i < 30 && EnemiesStanding() == standing; i++)
        {
            if (enemy == LeftEnemy || !Shown("LordUnit"))
            {
                Do(enemy);
            }
            Run(0.35f);
        }
        Assert.Equal(standing - 1, EnemiesStanding());
    }

    [Fact]
    public void StartLaysOutTheStageThenReadyGoAndTheTimeLimit()
    {
        LoadScene("Battle", new BattleSceneParameter(1));
        Run(1.5f);
        string ready = Show();
        Assert.Contains("READY... GO!", ready);
        Assert.DoesNotContain("残り時間", ready);
        Assert.Equal(2, ActiveCount("EnemyHitPointGauge"));  // the SOUTH area's two enemies
        Assert.Equal("kjs_icon_001", Commands.FindActive("UnitIcon1Image").GetComponent<Image>().sprite.name);
        Assert.False(Shown("LordUnit"));

        Run(4f);
        string shown = Show();
        Assert.DoesNotContain("READY... GO!", shown);
        Assert.Contains("Max:216 / Active:216", shown);
        Assert.Matches("残り時間01:2[6-9]", shown);
        Assert.Contains("FPS:60", shown);
        Assert.True(Shown("LordUnit"));  // shown 5 s after the start, for 3 s
        Run(3f);
        Assert.False(Shown("LordUnit"));
    }

    [Fact]
    public void TapFiresOncePerIntervalAndBreaksTheCastle()
    {
        StartBattle();
        Do("tap 270 485");
        Do("tap 270 485");
        Assert.Equal(1, ActiveCount("PlayerBullet"));
        Run(1f);
        Assert.InRange(Active(), 150, 215);
        Assert.Equal(Active() / 216f * 100 + "%", TextOf("CastleHpPercentage"));

        FireAtCastle(() => Show().Contains("城破壊20%達成！"));
        Assert.InRange(Active(), 150, 172);  // 80% of 216 left

        // Three notices in a row: the oldest, lifted twice, still rises as it fades.
        Battle.Instance.ShowNoticeMessage("a", "1");
        GameObject oldest = EngineHost.LiveObjects.Last(go => go.name == "BattleNoticeMessage");
        Run(0.5f);
        Battle.Instance.ShowNoticeMessage("b", "2");
        Run(0.5f);
        Battle.Instance.ShowNoticeMessage("c", "3");
        Run(1.5f);
        Assert.True(oldest && oldest.transform.localPosition.y > 362f);

        // An enemy standing in front of the castle takes the shot, not the castle behind it.
        Commands.FindActive("ShortRangeEnemyUnit").transform.position = new Vector3(0f, 0f, -9f);
        Run(0.3f);
        int before = Active();
        Do("tap 270 418");
        Run(1f);
        Assert.Equal(before, Active());
        Assert.Equal("67 100", EnemyGauges());
    }

    [Fact]
    public void ClearCreditsCoinsUnlocksTheNextStageAndShowsTheResult()
    {
        StartBattle();
        FireAtCastle(() => Shown("GameClear"));
        Assert.True(Active() <= 216 * 15 / 100);
        Assert.Contains("STAGE CLEAR!", Show());
        Run(9f);
        Assert.Contains("Stage clear bonus", Show());
        Assert.Equal("30000", TextOf("StageClearScore"));
        int total = int.Parse(TextOf("TotalScore"));
        int coins = (int)Math.Ceiling(total / 500f);
        Assert.Equal(coins.ToString(), TextOf("CoinScore"));
        Assert.Equal(300 + coins, Save().coin);
        Assert.Contains(Save().StageData, stage => stage.Id == 2);

        Click("WatchMovieButton");
        Assert.Contains("コインを100ゲットだじょ～！！", Show());
        Assert.Equal(300 + coins + 100, Save().coin);
        Assert.Equal("no button: WatchMovieButton\n", Do("click WatchMovieButton").Replace("\r", ""));
        Click("PopupCloseButton");

        Click("ResultRetryButton");
        Run(4f);
        Assert.Equal("Battle", EngineHost.SceneName);
        Assert.Contains("Max:216 / Active:216", Show());
        Assert.Equal(300 + coins + 100, Save().coin);
    }

    [Fact]
    public void SwipeTurnsToTheNextAreaAndItsGauges()
    {
        StartBattle();
        Do("drag 100");
        Do("drag 100");  // while turning: no second turn
        Run(1f);
        Assert.Equal(1, ActiveCount("EnemyHitPointGauge"));  // WEST holds one enemy
        Do("drag 100");
        Run(1f);
        Assert.Equal(0, ActiveCount("EnemyHitPointGauge"));  // NORTH holds none
        Do("drag -100");
        Run(1f);
        Do("drag -100");
        Run(1f);
        Assert.Equal(2, ActiveCount("EnemyHitPointGauge"));  // back at SOUTH
    }

    [Fact]
    public void TimeOverEndsTheGameWithItsCoins()
    {
        StartBattle();
        TurnNorth();
        Run(85f);
        Assert.Contains("残り時間00:0", Show());
        Assert.DoesNotContain("GAME OVER", Show());
        Run(4f);
        string shown = Show();
        Assert.Contains("GAME OVER", shown);
        Assert.Contains("残り時間00:00", shown);
        Assert.Contains("[GameOverHomeButton]", shown);
        Assert.Equal("0", TextOf("GameOverCoin"));
        Assert.Equal(300, Save().coin);
        Click("GameOverHomeButton");
        Run(2f);
        Assert.Equal("StageSelect", EngineHost.SceneName);
    }

    [Fact]
    public void PauseStopsTheBattleAndSavesSimpleMode()
    {
        StartBattle();
        Click("PauseButton");
        string time = TextOf("TimeLimit");
        Run(3f);
        string paused = Show();
        Assert.Contains("PAUSE", paused);
        Assert.Contains(time, paused);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Commands.FindActive("BattleMainCamera").GetComponent<Reaktion.JitterMotion>().enabled);

        Click("SimpleModeButton");
        Assert.True(SaveDataManager.Instance.Load<UserConfig>().performanceSimple);
        Assert.Contains("[x] Simple mode", Show());
        Assert.False(Commands.FindActive("BattleMainCamera").GetComponent<BloomPro>().enabled);

        Click("ResumeButton");
        Run(2f);
        Assert.DoesNotContain("PAUSE", Show());
        Assert.NotEqual(time, TextOf("TimeLimit"));

        Click("PauseButton");
        Click("PauseHomeButton");
        Run(2f);
        Assert.Equal("StageSelect", EngineHost.SceneName);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void EnemiesShootTheCannonAndComeBackTenSecondsAfterAKill()
    {
        StartBattle();
        Kill(LeftEnemy);
        Assert.Equal("100", EnemyGauges());  // the killed enemy's gauge hides
        Run(9f);
        Assert.Equal(3, EnemiesStanding());
        Run(1.5f);
        Assert.Equal(4, EnemiesStanding());
        Assert.Equal("100 100", EnemyGauges());
        Assert.True(PlayerHp() < 100f);  // their bullets hit the cannon

        Kill(RightEnemy);
        Kill(LeftEnemy);
        WaitFor(() => EnemiesStanding() == 4, 11f);
        Kill(RightEnemy);
        Assert.DoesNotContain("体撃破！", Show());
        Kill(LeftEnemy);
        Assert.Contains("敵5体撃破！", Show());
    }

    [Fact]
    public void SummonedAllyFightsUntilItFallsAndItsIconRecovers()
    {
        // Stage 2's SOUTH area holds two type 2 enemies; unit 2 is type 2.
        UserData data = Save();
        data.PartyMember[1] = new AllyUnitData(2);
        data.Save();
        LoadScene("Battle", new BattleSceneParameter(2));
        Run(4f);
        Click("UnitIcon1Button");
        Assert.True(Shown("SummonEffect(Clone)"));
        Assert.Equal("Middle1", Commands.FindActive("MiddleRangeUnit").transform.parent.name);
        Run(4f);
        Assert.Equal("50 100", EnemyGauges());  // its first shot
        WaitFor(() => !Shown("MiddleRangeUnit"), 40f);  // their bullets wore it down
        Assert.Equal(ColorUtil.DimGray, IconColor(1));
        Click("UnitIcon1Button");
        Assert.False(Shown("MiddleRangeUnit"));
        Run(10.5f);
        Assert.Equal(ColorUtil.White, IconColor(1));
        Click("UnitIcon1Button");
        Assert.True(Shown("MiddleRangeUnit"));
    }

    [Fact]
    public void ChargedFinishersBreakTheCastleAndApplyTheirKinds()
    {
        UserData data = Save();
        data.PartyMember[1] = new AllyUnitData(10);  // all enemies damaged
        data.PartyMember[2] = new AllyUnitData(11);  // allies sped up
        data.PartyMember[3] = new AllyUnitData(12);  // the player healed
        data.Save();
        StartBattle();
        Run(8f);
        float hurt = PlayerHp();
        Assert.True(hurt < 100f);
        Click("UnitIcon1Button");
        Click("UnitIcon2Button");
        Click("UnitIcon3Button");
        Run(29f);
        Assert.False(Commands.FindActive("UnitIcon1FinisherMax").GetComponent<Image>().enabled);
        Run(1.5f);
        Assert.True(Commands.FindActive("UnitIcon1FinisherMax").GetComponent<Image>().enabled);

        int before = Active();
        Click("UnitIcon1Button");
        Assert.False(Shown("BattleMainCamera"));
        Assert.True(Shown("FinisherCamera"));
        Run(1.2f);
        Assert.Equal(0, EnemiesStanding());
        Run(4f);
        Assert.True(Shown("BattleMainCamera"));
        Assert.True(Active() < before - 20);

        Click("UnitIcon3Button");
        Run(1.2f);
        Assert.True(PlayerHp() > hurt);
        Run(4f);
        Click("UnitIcon2Button");
        Run(1.2f);
        Assert.True(Shown("UnitIcon1BuffEffect") && Shown("UnitIcon2BuffEffect") && Shown("UnitIcon3BuffEffect"));
        Run(15f);
        Assert.False(Shown("UnitIcon1BuffEffect"));

        // Tapped at once, each finisher that the next one interrupts still fires: the middle one speeds the allies up.
        Run(14f);
        Click("UnitIcon1Button");
        Click("UnitIcon2Button");
        Click("UnitIcon3Button");
        Run(1.2f);
        Assert.True(Shown("UnitIcon1BuffEffect"));
    }

    [Fact]
    public void CannonDownOffersOneContinue()
    {
        try
        {
            StartBattle();
            UnityEngine.Advertisements.Advertisement.ready = false;
            WaitFor(() => Shown("ContinueYesButton"), 80f);
            Assert.Contains("Continue? Watch a movie to revive", Show());
            Assert.Equal(0f, PlayerHp());
            Click("ContinueYesButton");
            Assert.Contains("動画の準備中だじょ～", Show());
            Run(12f);  // the continue gauge waits while the popup is open
            Assert.True(Shown("ContinuePanel"));
            Click("PopupCloseButton");
            UnityEngine.Advertisements.Advertisement.ready = true;
            Click("ContinueYesButton");
            Run(1.5f);
            Assert.False(Shown("ContinuePanel"));
            Assert.True(PlayerHp() > 0f);
            Assert.True(Shown("PlayerUnit"));

            WaitFor(() => Shown("GameOverPanel"), 60f);  // down again: no second continue
            Assert.False(Shown("ContinuePanel"));
            Assert.Contains("GAME OVER", Show());
        }
        finally
        {
            UnityEngine.Advertisements.Advertisement.ready = true;
        }
    }

    [Fact]
    public void LordHitsStartFeverAndTheFeverLordCanBeKnockedOut()
    {
        StartBattle();
        // The lord stands in front of the type 2 enemy when it shows in SOUTH; the type 1 enemy is kept down meanwhile.
        for (float t = 0f; t < 80f && !Shown("Fever"); t += 0.35f)
        {
            GameObject lord = Commands.FindActive("LordUnit");
            if (lord != null && lord.transform.position.z < -5f)
            {
                Do(RightEnemy);
            }
            else if (EnemiesStanding() == 4)
            {
                Do(LeftEnemy);
            }
            Run(0.35f);
        }
        Assert.Contains("FEVER TIME!", Show());
        Run(2.2f);
        Assert.True(Shown("FeverTimeField"));
        Assert.True(Shown("LordHpGauge"));
        Assert.False(Shown("TimeLimit"));
        for (int i = 0; i < 8; i++)
        {
            Do("tap 270 480");  // fever shots: no interval
            Run(0.2f);
        }
        Assert.True(Shown("ScatteredTreasure"));
        Assert.Equal(20, Commands.FindActive("LordHpGauge").GetComponent<EnergyBar>().valueCurrent);
        Run(10.3f);
        Assert.True(Shown("FeverTimeCountDown"));  // the last 3 seconds
        Do("tap 270 480");
        Run(0.2f);
        Do("tap 270 480");
        Run(0.2f);
        Assert.Contains("KNOCKOUT!", Show());
        Run(2f);
        string shown = Show();
        Assert.Contains("城主撃破！", shown);
        Assert.Contains("残り時間", shown);
        Assert.False(Shown("FeverTimeField"));
        for (int i = 0; i < 20; i++)
        {
            Run(0.5f);
            Assert.False(Shown("LordUnit"));
        }
    }
}
