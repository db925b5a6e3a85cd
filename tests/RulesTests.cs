/*
 * Exercises battle rules in isolation: the ordered initialization cue, score parts, treasure
 * drops, knockout notices, area wrapping and JSON output. Most tests build the rule class
 * directly. BattleScore needs a loaded Battle scene, because its parts read Battle.Instance and
 * the time limit. Part is a scripted cue member that logs its name when initialized and then
 * dispatches a chosen event, or none at all.
 */
using System.Collections.Generic;
using System.Linq;
using Generic.Events;
using Xunit;

// The rules the battle rests on.
public class RulesTests : GameTest
{
    /// <summary>
    /// A null result dispatches nothing, which leaves the cue waiting on this part.
    /// </summary>
    class Part : EventDispatcher, IInitialize
    {
        public List<string> log;
        public string name;
        public string result = "complete";

        public void Initialize()
        {
            log.Add(name);
            if (result != null)
            {
                DispatchEvent(new Event(result));
            }
        }
    }

    [Fact]
    public void InitializeCueRunsInOrderAndStopsOnError()
    {
        var log = new List<string>();
        var cue = new InitializeCue(true);
        cue.Add(new Part { log = log, name = "a" });
        cue.Add(new Part { log = log, name = "b", result = "error" });
        cue.Add(new Part { log = log, name = "c" });
        cue.AddListener("complete", e => log.Add("complete"));
        cue.AddListener("error", e => log.Add("error"));
        cue.Start();
        // b's error stops the cue: c never runs and "complete" never fires.
        Assert.Equal(new[] { "a", "b", "error" }, log);

        log.Clear();
        var waiting = new InitializeCue(true);
        waiting.Add(new Part { log = log, name = "a", result = null });
        waiting.AddListener("complete", e => log.Add("complete"));
        waiting.Start();
        // a never reports, so the cue neither finishes nor moves on.
        Assert.Equal(new[] { "a" }, log);
    }

    [Fact]
    public void BattleScoreAddsItsParts()
    {
        LoadScene("Battle", new BattleSceneParameter(4));
        BattleScore score = new BattleScore();
        // Before GameClear no stage clear score is given.
        Assert.Equal(0, score.GetStageClearScore());
        // Treasure types 1 to 5 score 45, 60, 70, 80 and 90; type 6 scores 0.
        Assert.Equal(new[] { 45, 60, 70, 80, 90, 0 }, new[] { 1, 2, 3, 4, 5, 6 }.Select(score.GetTreasureScore));
        Battle.Instance.Treasure.DropCounts[2] = 4;
        Battle.Instance.IsLordDown = true;
        // Four pieces of type 2 at 60 each give 240.
        Assert.Equal(240, score.GetFeverBonusScore());
        // 5000 on top of the fever bonus appears both before and after the clear.
        Assert.Equal(240 + 5000, score.GetTotalScore());
        Battle.Instance.GameClear();
        float remaining = BattleUIManager.Instance.timeLimit.RemainingTime;
        Assert.Equal(45000, score.GetStageClearScore());
        // Whole tens of remaining seconds earn 2000 each, so 87.5 s gives 8 × 2000 = 16000.
        Assert.Equal((int)(remaining / 10f) * 2000, score.GetTimeBonusScore());
        Assert.Equal(45000 + (int)(remaining / 10f) * 2000 + 5240, score.GetTotalScore());
    }

    [Fact]
    public void TreasureDropsTwoToFivePiecesAndCountsThem()
    {
        Treasure treasure = new Treasure();
        int pieces = 0;
        // Fifty drops give the random range a fair chance to be exercised, and DropCounts must add
        // up every piece across all of them.
        for (int i = 0; i < 50; i++)
        {
            List<int> drop = treasure.Drop();
            Assert.InRange(drop.Count, 2, 5);
            Assert.All(drop, type => Assert.InRange(type, 1, 5));
            pieces += drop.Count;
        }
        Assert.Equal(pieces, treasure.DropCounts.Values.Sum());
    }

    [Fact]
    public void NoticesAreForEveryFifthKnockoutUpToAHundred()
    {
        Assert.Equal("　小手調べだじょ～", NoticeMessageText.GetEnemyKnockoutCountMessage(5));
        Assert.Equal("　一騎当千だじょ～", NoticeMessageText.GetEnemyKnockoutCountMessage(100));
        // 7 is not a multiple of 5 and 105 is past 100, so both give an empty string.
        Assert.Equal(string.Empty, NoticeMessageText.GetEnemyKnockoutCountMessage(7));
        Assert.Equal(string.Empty, NoticeMessageText.GetEnemyKnockoutCountMessage(105));
    }

    [Fact]
    public void AreasWrapAroundTheCastle()
    {
        // The left of area 4 wraps around to area 1, and the right of area 1 wraps around to area
        // 4.
        Assert.Equal(new[] { 2, 3, 4, 1 }, new[] { 1, 2, 3, 4 }.Select(BattleFieldAreaType.GetLeftArea));
        Assert.Equal(new[] { 4, 1, 2, 3 }, new[] { 1, 2, 3, 4 }.Select(BattleFieldAreaType.GeRightArea));
    }

    [Fact]
    public void JsonWritesIndentedObjects()
    {
        string json = JSON.ToJson(new Dictionary<string, int> { { "coin", 300 } }, 2);
        // Stripping "\r" and trimming makes the check independent of line endings and any trailing
        // newline; indent 2 gives two spaces and " : " separates key and value.
        Assert.Equal("{\n  \"coin\" : 300\n}", json.Replace("\r", "").Trim());
    }
}
