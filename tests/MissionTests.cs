using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : GameTest {
    public MissionTests() {
        Play("click Menu Play", "click LevelSelect StartLevel 0");
    }

    static CheckPoint Target() {
        return Object.FindObjectsOfType<CheckPoint>().Single();
    }

    static string Enter(Component trigger, string who) {
        return Play("enter " + trigger.gameObject.name + " " + who);
    }

    [Fact]
    public void StealTheCarThenParkItToWin() {
        CheckPoint start = Target();
        Transform car = Find("PlayerCar").transform;
        Assert.Equal("Objective: Steal the car.", start.lblObjective.text);
        Assert.Equal((start.transform.position.x, start.transform.rotation.eulerAngles.y), (car.position.x, car.eulerAngles.y));
        Assert.Same(start.transform, Get<Arrow>("Arrow").target);
        Play("wait 3.1");
        Assert.False(start.lblObjective.gameObject.activeSelf);

        Enter(start, "Player");
        Enter(start, "PlayerCar");
        Assert.Same(start, Target());
        Play("enter CarDoor Player", "click CarDoor EnterCar");
        Enter(start, "Player");
        CheckPoint parking = Target();
        Assert.True(parking.gameObject.name.StartsWith("Parking") && parking.isFinish && start.visited);
        Assert.Same(parking.transform, Get<Arrow>("Arrow").target);
        Enter(parking, "Player");
        Assert.True(Shown("Excellent"));
    }

    [Fact]
    public void CheckPointsUpToTheDifficultyComeBeforeTheParking() {
        Get<Level>("Level").difficulty = 3;
        Play("enter CarDoor Player", "click CarDoor EnterCar");
        CheckPoint first = Target();
        Enter(first, "Player");
        CheckPoint second = Target();
        Assert.True(second.gameObject.name.StartsWith("CheckPoint") && second != first && !second.isFinish);
        Enter(second, "Player");
        Assert.StartsWith("Parking", Target().gameObject.name);
    }

    [Fact]
    public void WinningPaysTimeAndLivesAndUnlocksTheNextLevel() {
        PlayerPrefs.SetInt("total", 100);
        Play("wait 10.5", "enter Finisher Player");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Get<AudioSource>("PlayerCar").isPlaying);
        Assert.Equal("Earning: 179 $", Get<WinFailMenu>("WinFailMenu").lblEarning.text);
        Assert.Equal("Total Earnings: 279 $", Get<WinFailMenu>("WinFailMenu").lblTotalEarnings.text);
        Assert.Equal(279, PlayerPrefs.GetInt("total"));
        Assert.Equal(2, PlayerPrefs.GetInt("numUnlocked"));
        Assert.True(Shown("Next"));
        Play("click GameController Restart");
        Assert.True(Shown("Timer") && !Shown("WinFailMenu"));
        Play("enter Finisher Player");
        Assert.Equal(2, PlayerPrefs.GetInt("numUnlocked"));
        Play("click GameController PlayNext");
        Assert.Equal("Level2", Application.loadedLevelName);
        Play("click GameController PlayNext");
        Assert.Equal("Level2", Application.loadedLevelName);
        Play("click GameController SelectLevelMenu");
        Assert.Equal("LevelSelectScene", Application.loadedLevelName);
    }

    [Fact]
    public void TimeRunningOutFailsTheMission() {
        Timer timer = Get<Timer>("Timer");
        Play("wait 45");
        Assert.Equal(0.5f, timer.timerBar.mask.anchorMax.x, 2);
        PlayerPrefs.SetInt("total", 40);
        Play("wait 45.1");
        Assert.Equal(0, timer.timer);
        Assert.True(Shown("Fail") && !Shown("Next") && !Shown("Excellent"));
        Assert.Equal("Total Earnings: 40 $", Get<WinFailMenu>("WinFailMenu").lblTotalEarnings.text);
        Play("click GameController SelectLevelMenu");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EscapePausesAndEscapeAgainLeaves() {
        Timer timer = Get<Timer>("Timer");
        Play("key Escape");
        float left = timer.timer;
        Play("wait 1");
        Assert.True(Shown("PauseMenu"));
        Assert.Equal(left, timer.timer);
        Play("click GameController Resume");
        Assert.True(timer.timer < left && !Shown("PauseMenu"));
        Play("key Escape", "key Escape");
        Assert.Equal("LevelSelectScene", Application.loadedLevelName);
    }
}
