/*
 * Starts at scene 0 and checks that the banner and native ads show, then that scene 1 loads with
 * the ads hidden and is followed by scene 3.
 */
using UnityEngine;
using Xunit;

public class StartUpTests
{
    [Fact]
    public void J1_BannersThenSplashThenMenu()
    {
        using (Play play = new Play(0))
        {
            play.Wait(0.1f);
            Assert.Equal(0, Engine.LoadedScene);
            Assert.True(AdsManager.Instance.bannerShown);
            Assert.Equal("top-left", AdsManager.Instance.bannerPosition);
            Assert.True(AdsManager.Instance.nativeShown);
            // 6.1 s in, scene 1 is loaded; it is still loaded at 13.5 s and replaced by 13.8 s.
            play.Wait(6f);
            Assert.Equal(1, Engine.LoadedScene);
            Assert.False(AdsManager.Instance.bannerShown);
            Assert.False(AdsManager.Instance.nativeShown);
            play.Wait(7.4f);
            Assert.Equal(1, Engine.LoadedScene);
            play.Wait(0.3f);
            Assert.Equal(3, Engine.LoadedScene);
        }
    }
}
