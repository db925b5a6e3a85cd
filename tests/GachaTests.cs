/*
 * Drives the gacha scene through the same click, run and show commands a player's taps would
 * produce, then checks the screen text, the save and the scene's objects. Enter writes a coin
 * balance to the save before loading the scene, because the scene reads the coins when it starts.
 * Draw performs one full roll and finds the drawn unit by searching the shown lines for a master
 * unit name. A draw costs 300 coins, so balances of 900, 600 and 300 decide how many draws are
 * possible and where OK leads afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

// The gacha scene: a draw and its result, the way back, the camera's antialiasing.
public class GachaTests : GameTest
{
    /// <summary>
    /// Half a second beyond the scene's own roll time, so the result is on screen before the lines
    /// are read.
    /// </summary>
    const float RollSeconds = GachaScene.PlayingSeconds + 0.5f;

    void Enter(int coins)
    {
        UserData data = Save();
        data.coin = coins;
        data.Save();
        LoadScene("Gacha");
        Run(1f);
    }

    // Draws once; returns the unit whose name the result shows, with the show text.
    MasterUnitDto Draw(out List<string> shown)
    {
        Click("TapArea");
        Run(1f);
        Assert.Contains("Drawing...", Lines());
        // Click still asserts empty command output, so the button is found; the test only relies
        // on this second tap changing nothing.
        Click("TapArea"); // ignored while the roll animation plays
        Run(RollSeconds);
        List<string> lines = Lines();
        Assert.Equal("[scene Gacha]", lines[0]);
        shown = lines;
        // Single throws unless exactly one master unit name appears in the result text.
        return MasterDataManager.Instance.Unit.Single(unit => lines.Contains(unit.name));
    }

    [Fact]
    public void TapDrawsAUnitForItsPriceAndShowsIt()
    {
        Enter(900);
        List<string> idle = Lines();
        // Skip(1) drops the "[scene Gacha]" header line, leaving the coin and price labels with
        // their values.
        Assert.Equal(new[] { "Coins", "900", "Price", "300" }, idle.Skip(1).Take(4));
        Assert.DoesNotContain("[OkButton]", idle);

        MasterUnitDto unit = Draw(out List<string> shown);
        UserData data = Save();
        Assert.Equal(600, data.coin);
        Assert.Equal(new[] { "Coins", "600" }, shown.Skip(1).Take(2));
        Assert.NotNull(data.GetUnitData(unit.id));
        Assert.Contains(new string('★', unit.rarity), shown);
        // Unit 1 is owned from the start, so only a different unit may show NEW.
        Assert.Equal(unit.id != 1, shown.Contains("NEW"));
        Assert.Contains("[OkButton]", shown);
        Assert.True(Sounding("kjs_gacha_result"));
        Assert.True(Sounding(string.Format("summon_{0:D2}", unit.id)));
        // Rarity 4 or more uses the high background and rarity 3 the middle one, so a rarity 2
        // unit gets result_bg_low.
        string background = unit.rarity >= 4 ? "result_bg_high" : unit.rarity >= 3 ? "result_bg_middle" : "result_bg_low";
        Assert.Equal(background, Commands.FindActive("ResultBackground").GetComponent<Image>().sprite.name);
        Quaternion before = Commands.FindActive(unit.unitPrefab).transform.rotation;
        Run(1f);
        // The shown unit's rotation must change within a second.
        Assert.NotEqual(before, Commands.FindActive(unit.unitPrefab).transform.rotation);

        // Owning every unit, the next draw shows no NEW.
        Click("OkButton");
        foreach (MasterUnitDto other in MasterDataManager.Instance.Unit)
        {
            if (data.GetUnitData(other.id) == null)
            {
                data.Units.Add(new AllyUnitData(other.id));
            }
        }
        data.Save();
        Draw(out shown);
        Assert.DoesNotContain("NEW", shown);
        // 900 minus two draws of 300 leaves 300.
        Assert.Equal(300, Save().coin);
    }

    [Fact]
    public void OkGoesBackToIdleWhileCoinsRemainElseToStageSelect()
    {
        Enter(600);
        Draw(out _);
        Click("OkButton");
        Run(1f);
        List<string> idle = Lines();
        Assert.Equal("[scene Gacha]", idle[0]);
        Assert.Contains("[TapArea]", idle);
        // 300 coins are left after the first draw, enough for another, so OK returns to the idle
        // screen instead of leaving.
        Assert.DoesNotContain("[OkButton]", idle);

        Click("ReturnButton");
        Run(2f);
        Assert.Equal("[scene StageSelect]", Lines()[0]);

        Click("GachaButton");
        Run(2f);
        Draw(out _);
        Click("OkButton");
        Run(2f);
        // This draw spends the last 300 coins, so OK now leads to stage select.
        Assert.Equal("[scene StageSelect]", Lines()[0]);
        Assert.Equal(0, Save().coin);
    }

    [Fact]
    public void CameraAntialiasingFollowsSimpleMode()
    {
        foreach (bool simple in new[] { true, false })
        {
            UserConfig config = SaveDataManager.Instance.Load<UserConfig>();
            // The config is saved before each Enter because the camera setting is read when the
            // scene loads; antialiasing is on exactly when simple mode is off.
            config.performanceSimple = simple;
            config.Save();
            Enter(300);
            Assert.Equal(!simple, Commands.FindActive("GachaCamera").GetComponent<Antialiasing>().enabled);
        }
    }
}
