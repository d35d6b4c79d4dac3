using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests : GameTest {
    [Fact]
    public void OneAdsControllerShowsTheBannerAndStartsUnityAds() {
        AdsController ads = Get<AdsController>("AdsController");
        ads.console = new GameObject("Console").AddComponent<Text>();
        ads.console.transform.SetParent(ads.transform);
        Play("click Menu Play", "key Escape");
        Assert.Same(ads, Object.FindObjectsOfType<AdsController>().Single());
        Assert.Contains(" Level loaded 0 True False\n", ads.console.text);

        Object.DestroyImmediate(ads.gameObject);
        GameObject go = new GameObject("Ads");
        go.SetActive(false);
        ads = go.AddComponent<AdsController>();
        ads.atTop = false;
        ads.smartBanner = true;
        ads.unityAdsGameID = 1234;
        Assert.Contains("banner (SmartBanner, Bottom) shown", Output(() => go.SetActive(true)));
        Assert.Contains("Unity Ads: initialized with game id 1234", Play("wait 0.02"));
        UnityAdsSettings settings = (UnityAdsSettings)Resources.Load("UnityAdsSettings");
        Assert.Equal(("1234", "1234"), (settings.androidGameId, settings.iosGameId));
    }

    [Fact]
    public void LoadedScenesSetTheBannerAndTakeTurnsShowingAds() {
        string output = Play("click Menu Play");
        Assert.Contains("banner (Banner, Top) shown", output);
        Assert.DoesNotContain("video", output);
        output = Play("click LevelSelect StartLevel 0");
        Assert.Contains("banner (Banner, Top) hidden", output);
        Assert.Contains("defaultZone video played", output);
        output = Play("click GameController Restart");
        Assert.Contains("interstitial shown", output);
        Assert.DoesNotContain("Requesting large banner", output);
        output = Play("wait 0.02");
        Assert.Contains("interstitial destroyed", output);
        Assert.Contains("Requesting large banner", output);
        Assert.Contains("defaultZone video played", Play("click GameController Restart"));
        Get<AdsController>("AdsController").showAdsOnLoad = false;
        output = Play("click GameController Restart");
        Assert.DoesNotContain("video", output);
        Assert.DoesNotContain("interstitial", output);
    }

    [Fact]
    public void AderShowsVideosOnGameTime() {
        Play("click Menu Play", "click LevelSelect StartLevel 0", "wait 29");
        Get<Timer>("Timer").timer = 1000;
        Assert.Equal(1, Count(Play("wait 1.1"), "defaultZone video"));
        Get<Ader>("Ader").anotherMode = true;
        string output = Play("wait 121");
        Assert.Equal((1, 3), (Count(output, "rewardedVideoZone video"), Count(output, "defaultZone video")));
    }
}
