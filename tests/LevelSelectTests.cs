using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : GameTest {
    static LevelIcon Icon(int n) {
        return Get<LevelIcon>("Level" + n);
    }

    static bool Open(int n) {
        return Icon(n).label.gameObject.activeSelf && !Icon(n).lockImage.gameObject.activeSelf && Icon(n).button.interactable;
    }

    [Fact]
    public void IconsShowProgressAndGridFitsItsRect() {
        PlayerPrefs.SetInt("numUnlocked", 2);
        PlayerPrefs.SetInt("numStars1", 2);
        Play("click Menu Play");
        Assert.True(Open(1) && Open(2));
        Assert.False(Open(3));
        Assert.Equal(new[] { "FullStar", "FullStar", "EmptyStar" }, Icon(1).stars.Select(s => s.sprite.name));
        Assert.Equal(2, GameController.levels["Level3"]);
        Assert.NotNull(Get<Image>("Preview").sprite);

        GridLayoutGroup grid = Get<GridLayoutGroup>("LevelsGrid");
        Assert.Equal((140f, 140f, 90f, 60f, 45, 30), (grid.cellSize.x, grid.cellSize.y, grid.spacing.x, grid.spacing.y, grid.padding.left, grid.padding.top));

        LevelSelectScene select = Get<LevelSelectScene>("LevelSelect");
        select.openAllLevels = true;
        select.Init();
        Assert.True(Open(5));
        Play("key Escape");
        Assert.Equal("FirstScene", Application.loadedLevelName);
    }

    [Fact]
    public void StartLevelShowsTheLoadMenuThenOpensTheLevel() {
        Play("click Menu Play", "click LevelSelect StartLevel 5");
        Assert.False(Shown("LoadMenu"));
        Assert.Equal("LevelSelectScene", Application.loadedLevelName);

        Find("LevelSelect").SendMessage("StartLevel", 1);
        Transform loadMenu = Find("LoadMenu").transform;
        Assert.Same(loadMenu, loadMenu.parent.Cast<Transform>().Last());
        Assert.Equal(0, Get<ProgressBar>("LoadProgress").mask.anchorMax.x);
        Host.Frame();
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Fact]
    public void ProgressBarMaskFollowsTheClampedValue() {
        Play("click Menu Play");
        ProgressBar bar = Get<LevelSelectScene>("LevelSelect").loader.progress;
        bar.SetMin(2);
        bar.SetMax(6);
        bar.SetVal(3);
        Assert.Equal(0.25f, bar.mask.anchorMax.x);
        bar.SetVal(9);
        Assert.Equal(1f, bar.mask.anchorMax.x);
        bar.SetVal(0);
        Assert.Equal(0f, bar.mask.anchorMax.x);
    }

    [Fact]
    public void WatchedVideoUnlocksTheNextLevel() {
        Play("click Menu Play", "click LevelSelect OpenNextLevel");
        Assert.Equal(2, PlayerPrefs.GetInt("numUnlocked"));
        Assert.True(Open(2));
    }

    [Fact]
    public void OpenNextLevelComponentOpensLvl2ThenLvl3ThenNothing() {
        Play("click Menu Play", "click OpenNextLevel OpenLevel");
        Assert.Equal((1, 0, "Lvl"), (PlayerPrefs.GetInt("lvl2"), PlayerPrefs.GetInt("lvl3"), Application.loadedLevelName));
        Play("click GameController SelectLevelMenu", "click OpenNextLevel OpenLevel");
        Assert.Equal((1, "Lvl"), (PlayerPrefs.GetInt("lvl3"), Application.loadedLevelName));
        Play("click GameController SelectLevelMenu", "click OpenNextLevel OpenLevel");
        Assert.Equal("LevelSelectScene", Application.loadedLevelName);
    }

    [Fact]
    public void NoVideoUnlocksNothing() {
        string resources = Host.resourcesFolder;
        Host.resourcesFolder = Path.Combine(resources, "missing");
        try {
            Restart();
            Play("click Menu Play", "click LevelSelect OpenNextLevel");
            Assert.Equal(1, PlayerPrefs.GetInt("numUnlocked"));
        } finally {
            Host.resourcesFolder = resources;
        }
        Restart();
        Play("click Menu Play");
        typeof(AdsController).GetField("showing", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(AdsController.Instance(), true);
        Play("click LevelSelect OpenNextLevel");
        Assert.Equal(1, PlayerPrefs.GetInt("numUnlocked"));
    }
}
