/*
 * Builds the share UI by hand and drives Share, ShareToFriend, ShareToFrinds and ShareCancel
 * through OnClick messages. The checks cover the screenshot and its saved path, the delayed
 * opening of the share panel, the two share scenes, and the delayed close that restores the menu.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ShareTests : GameTest
{
    [Fact]
    public void ShareCapturesSendsToWeChatAndCancelCloses()
    {
        GameObject root = Levels.Node(null, "UI Root");
        GameObject share = Levels.Node(root, "Share", typeof(TweenScale));
        GameObject black = Levels.Node(root, "BlackScreen");
        GameObject menu = Levels.Node(root, "Menu");
        share.SetActive(false);
        black.SetActive(false);
        Share shareButton = Levels.Node(root, "ShareButton", typeof(Share)).GetComponent<Share>();
        shareButton.share = share;
        shareButton.blackScreen = black;
        ShareCancel cancel = Levels.Node(share, "Cancel", typeof(ShareCancel)).GetComponent<ShareCancel>();
        cancel.share = share;
        cancel.blackScreen = black;
        cancel.menu = menu;
        GameObject friend = Levels.Node(share, "Friend", typeof(ShareToFriend));
        GameObject friends = Levels.Node(share, "Friends", typeof(ShareToFrinds));
        root.SetActive(true);

        // SendMessage calls the button's OnClick directly, without any input handling.
        shareButton.SendMessage("OnClick");
        Assert.Equal("capture.png", Host.Screenshot);
        Assert.Equal("/var/mobile/Documents/capture.png", PlayerPrefs.GetString("imgPath"));
        // The panel does not open at once; by 0.4 seconds both it and the black screen are shown.
        Assert.False(share.activeSelf);
        Host.Seconds(0.4f);
        Assert.True(share.activeSelf && black.activeSelf);

        friend.SendMessage("OnClick");
        friends.SendMessage("OnClick");
        // Friend shares to the session scene and Friends to the timeline scene, both using the
        // saved image path, in click order.
        Assert.Equal(new[] {
            new KeyValuePair<WXScene, string>(WXScene.WXSceneSession, "/var/mobile/Documents/capture.png"),
            new KeyValuePair<WXScene, string>(WXScene.WXSceneTimeline, "/var/mobile/Documents/capture.png") },
            Weixin.instance.shared);

        // The menu is hidden first so the test can see Cancel bring it back.
        menu.SetActive(false);
        cancel.SendMessage("OnClick");
        Host.Seconds(0.1f);
        // At 0.1 seconds the panel is still open; by 0.3 seconds it is closed and the menu is
        // back.
        Assert.True(share.activeSelf);
        Host.Seconds(0.2f);
        Assert.True(menu.activeSelf);
        Assert.False(share.activeSelf || black.activeSelf);
    }
}
