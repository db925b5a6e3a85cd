using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The title scene: the first start, the castle and music, and the start button's scene change.
public class TitleTests : GameTest
{
    [Fact]
    public void FirstStartMakesTheSaveShowsTheCastleAndStartGoesToStageSelect()
    {
        Assert.False(ES2.Exists("UserData"));
        EngineHost.LoadScene("Title");
        Run(1f);
        Assert.True(ES2.Exists("UserData"));
        Assert.Equal(300, Save().coin);
        Assert.NotNull(Commands.FindActive("castle009"));
        Assert.True(Sounding("kjs_title"));
        List<string> title = Lines();
        Assert.Equal(new[] { "[scene Title]", "[StartButton]" }, title.Take(2));

        Click("StartButton");
        Run(2f);
        List<string> menu = Lines();
        Assert.Equal("[scene StageSelect]", menu[0]);
        Assert.Contains("[StageButton]", menu);
    }

    [Fact]
    public void SceneChangeDestroysTheTitleAndWakesTheStageSelect()
    {
        EngineHost.LoadScene("Title");
        Run(1f);
        GameObject castle = Commands.FindActive("castle009");
        Click("StartButton");
        Run(2f);

        // The old scene's objects are gone and TitleController.OnDestroy released Title.
        Assert.False(castle);
        Assert.Null(Commands.FindActive("StartButton"));
        Assert.Null(Title.Instance.CastlePrefab);
        // The new scene woke: the screens registered and only the top menu shows; the popups hid themselves.
        List<string> menu = Lines();
        Assert.Contains("[CreditButton]", menu);
        Assert.DoesNotContain("[StageSelectReturnButton]", menu);
        Assert.DoesNotContain("[PopupCloseButton]", menu);
        Assert.DoesNotContain("[CreditCloseButton]", menu);
    }
}
