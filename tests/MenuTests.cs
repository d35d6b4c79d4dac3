using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {
    [Fact]
    public void FirstLaunchSetsProgressAndPlayOpensLevelSelect() {
        Assert.Equal(1, PlayerPrefs.GetInt("numUnlocked"));
        Assert.Equal(10, PlayerPrefs.GetInt("numScenes"));
        Assert.Equal(1, PlayerPrefs.GetInt("notFirstLaunch"));
        Assert.Equal(0, PlayerPrefs.GetInt("numStars15"));
        Assert.False(Shown("ConfirmWindow"));

        PlayerPrefs.SetInt("numUnlocked", 3);
        Play("click Menu Play");
        Assert.Equal("LevelSelectScene", Application.loadedLevelName);
        Play("key Escape");
        Assert.Equal("FirstScene", Application.loadedLevelName);
        Assert.Equal(3, PlayerPrefs.GetInt("numUnlocked"));
    }

    // Also the ads' job on quit: the quit is put off to show a video, then goes through a second later.
    [Fact]
    public void EscapeAsksThenQuitsAfterTheVideo() {
        Play("key Escape");
        Assert.True(Shown("ConfirmWindow"));
        string output = Play("key Escape");
        Assert.False(Host.quit);
        Assert.Contains("rewardedVideoZone video played to its end", output);
        Play("wait 0.9");
        Assert.False(Host.quit);
        Play("wait 0.2");
        Assert.True(Host.quit);
    }

    // After a level left from its pause menu, the quit video unlocks nothing and the quit still goes through.
    [Fact]
    public void QuitAfterLeavingAPausedLevel() {
        Play("click Menu Play", "click LevelSelect StartLevel 0", "key Escape", "key Escape", "key Escape", "key Escape", "key Escape", "wait 1.1");
        Assert.True(Host.quit);
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("numUnlocked"), PlayerPrefs.GetInt("lvl2")));
    }

    [Fact]
    public void LinksOpenBothAddresses() {
        GoToURL links = Get<GoToURL>("Links");
        string output = Play("click Links Go", "click Links Go2");
        Assert.Contains("OpenURL " + links.url + "\n", output);
        Assert.Contains("OpenURL " + links.url2 + "\n", output);
    }

    [Fact]
    public void FpsCounterFollowsTheFrameTime() {
        Text label = Get<FPSCounter>("Canvas").lblFPS;
        Play("wait 10");
        Assert.Contains(label.text, new[] { "49", "50" });
        for (int i = 0; i < 300; i++) Host.Frame(0.1f);
        Assert.Contains(label.text, new[] { "9", "10" });
    }
}
