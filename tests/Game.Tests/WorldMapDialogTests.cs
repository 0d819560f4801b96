using System.Linq;
using UnityEngine;
using Xunit;

public class WorldMapDialogTests
{
    [Fact]
    public void OverlayShowsTheTitleEffectAndATapOrBackRunsTheCallbackOnce()
    {
        TestGame.Boot();
        UISceneNode below = UISceneManager.Instance.Top;
        int ended = 0;
        WorldMapEffectUI.ShowCampaignAllCleared(() => ended++);
        Assert.True(UISceneManager.Instance.IsIndicatorShown);
        TestGame.Run(0.5f);
        WorldMapEffectUI overlay = Assert.IsType<WorldMapEffectUI>(UISceneManager.Instance.Top);
        Animation title = overlay.GetComponentInChildren<Animation>();
        Assert.Equal("bt009_anim", title.clip);
        Assert.All(title.GetComponentsInChildren<UILabel>(), label => Assert.Equal(("Campaign Cleared", 48), (label.text, label.fontSize)));
        Assert.Equal(new[] { "You have cleared every scenario of the campaign.", "Tap to continue" }, new[] { "textAreaLabel", "tapButtonLabel" }.Select(name => overlay.transform.FindChild(name).GetComponent<UILabel>().text));
        Assert.Equal("ui-bg-campaign-clear.unity3d|ui-bg-campaign-clear", overlay.GetComponentInChildren<UITexture>().mainTexture.name);
        Assert.Equal("Play_UI_OPEN_ASYNCHRONOUS", SoundEngine.Posted.Last());
        TestGame.Run(1f);
        Assert.Null(title.clip);
        overlay.OnScreenTapped();
        Assert.Equal(1, ended);
        Assert.Same(below, UISceneManager.Instance.Top);
        WorldMapEffectUI.ShowAsyncUnlocked(() => ended++);
        TestGame.Run(1f);
        Assert.Equal("Conquest Unlocked", UISceneManager.Instance.Top.GetComponentInChildren<Animation>().GetComponentInChildren<UILabel>().text);
        UISceneManager.Instance.BackKey();
        Assert.Equal(2, ended);
        Assert.Same(below, UISceneManager.Instance.Top);
    }
}
