/*
 * Checks the ad scripts through their console lines, each starting with "[ads]", and through what
 * GUI drew: the interstitial countdown and its overlay, the scene-start scripts that show, hide or
 * load ads, and the settings every ad request carries. Each test first puts the engine and the
 * statics back through Game or Reset, then plays frames with Run.
 */
using System.Linq;
using GoogleMobileAds.Android;
using NS_AdMobVelvavel;
using NS_AdMobVelvavel.NS_API;
using UnityEngine;
using Xunit;
using static Engine;

public class AdsTests
{
    [Fact]
    public void AnInterstitialEveryFiveMinutesWithACountdown()
    {
        Game();
        Run();
        // After one frame the small label reads 301; after 294 × 50 more frames it reads 301 − 294
        // = 7, so the count drops by one every 50 frames, and still nothing is shown.
        Assert.Contains(PlayerLoop.Draws, d => d.text == "301" && d.fontSize == 20);
        string waiting = Run(294 * 50);
        Assert.Equal(0, waiting.Count("interstitial shown"));
        Assert.DoesNotContain(PlayerLoop.Draws, d => d.call == "DrawTexture");
        Assert.Contains(PlayerLoop.Draws, d => d.text == "7");

        // Fifty more frames bring the count to 6, now drawn large over a full-screen texture; five
        // more counts end in exactly one interstitial, closed and then loaded again.
        Run(50);
        Assert.Contains(PlayerLoop.Draws, d => d.call == "DrawTexture" && d.rect.width == 1280 && d.rect.height == 800);
        Assert.Contains(PlayerLoop.Draws, d => d.text == "6" && d.fontSize == 240);
        string shown = Run(5 * 50);
        Assert.Equal(1, shown.Count("interstitial shown"));
        Assert.EndsWith("[ads] interstitial shown\n[ads] interstitial closed by the user\n"
            + "[ads] interstitial load: gender Female, child-directed True, test devices [\"YOUR_TEST_DEVICE_ID\", \"\", \"\"]\n[ads] interstitial loaded\n", shown);
        Run();
        Assert.Contains(PlayerLoop.Draws, d => d.text == "301" && d.fontSize == 20);
    }

    [Fact]
    public void AtSceneStartALoadedInterstitialShowsElseOneLoads()
    {
        Reset();
        var holder = new GameObject("Ads");
        holder.AddComponent<DROPABLE_ShowInterstitionalOnlyIfLoaded>();
        string first = Run();
        Assert.Contains("interstitial loaded", first);
        Assert.DoesNotContain("shown", first);
        // The script removes itself after its single check, so the second check needs a fresh
        // component.
        Assert.Null(holder.GetComponent<DROPABLE_ShowInterstitionalOnlyIfLoaded>());

        holder.AddComponent<DROPABLE_ShowInterstitionalOnlyIfLoaded>();
        Assert.Contains("interstitial shown", Run());
        Assert.True(AdMobInterstitional.Instance.IsLoaded);
    }

    [Fact]
    public void TheBannerKeepsTheLastAskedVisibilityAndReloadsAfterTheUserLeaves()
    {
        Reset();
        var holder = new GameObject("Ads");
        holder.AddComponent<DROPABLE_SowHideAdMobBaner>().isActive = false;
        Assert.EndsWith("[ads] banner loaded\n[ads] banner hidden\n[ads] banner hidden\n", Run());
        Assert.Null(holder.GetComponent<DROPABLE_SowHideAdMobBaner>());

        holder.AddComponent<DROPABLE_SowHideAdMobBaner>();
        Assert.EndsWith("[ads] banner shown\n", Run());
        // Tap runs inside Run before the frame, so its log lines are captured along with the
        // frame's.
        string tapped = Run(1, AndroidBannerClient.Tap);
        Assert.EndsWith("[ads] banner tapped\n[ads] banner load: gender Female, child-directed True, test devices [\"YOUR_TEST_DEVICE_ID\", \"\", \"\"]\n"
            + "[ads] banner loaded\n[ads] banner shown\n", tapped);
    }

    [Fact]
    public void EveryRequestIsFemaleChildDirectedWithTheThreeTestDevices()
    {
        Game();
        // Setting IsMale does not change the gender sent, and testDevice2 shows up as the second
        // of the three test devices.
        AdMobAdRequestDefault.IsMale = true;
        Settings.testDevice2 = "second";
        string output = Run();
        Assert.Contains("[ads] banner created: YOUR_ADMOB_BANNER_AD_UNIT_ID, 320x50 at Top\n"
            + "[ads] banner load: gender Female, child-directed True, test devices [\"YOUR_TEST_DEVICE_ID\", \"second\", \"\"]\n", output);
    }

    [Fact]
    public void TheBannerHeightIs50DpInPixels()
    {
        Reset();
        // Reset sets 420 dpi, and 50 dp at 420 dpi is 50 × 420 / 160 = 131.25 pixels, expected
        // here as 131.
        Assert.Equal(131, AdsSizeHelper.Banner_HEIGHT_PIXELS);
    }
}
