/*
 * Checks the menus through the built player: the sound switch and its saved Voice pref, the
 * language switch, the about page and slide-out menu, and the store and share buttons' SDK calls.
 * One test loads the Canvas prefab in process to drive the FAQ toggle.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Sound, language, the about page and menu, the store and SDK buttons.
public class MenuTests
{
    [Fact]
    public void SoundOffIsKeptAndMutesEverySound()
    {
        Player run = Player.Run("wait 4\nclick Button_SoundOn\nclick Button_About\nshow\n");
        Assert.Contains("    Button_SoundOff\n", run.Out);
        Assert.DoesNotContain("Button_SoundOn", run.Out);
        Assert.Contains("play ButtonSound volume 0", run.Err);
        // Turning sound off saves Voice as 1, and the button sound played afterwards has volume 0.
        Assert.Equal("1", run.Pref("Voice"));
    }

    [Fact]
    public void LanguageSwitchChangesLabelsAndMessages()
    {
        Player run = Player.Run("wait 4\nclick Button_Language\nwait 1\nclick Button_Start\nwait 3\nclick Wheel6\nwait 1\nclick Button_Play\nclick Button_UnlockCoins\nshow\n", "i|PlayerFirst|1\ni|xinshou1|1\n");
        Assert.Contains("Label \"Play\"", run.Out);
        Assert.Contains("Toast \"Not enough coins\"", run.Out);
    }

    [Fact]
    public void AboutPageLinksVersionMenuFallingShapesAndFps()
    {
        Player run = Player.Run("wait 4\nclick Button_About\nclick Button_Terms\nshow\nclick Button_CloseAbout\npos Button_RemoveADs\nclick Button_Menu\nwait 1\npos Button_RemoveADs\nwait 5\nshow\n");
        Assert.Contains("OpenURL www.baidu.com", run.Out);
        Assert.Contains("Version \"Version 1.0\"", run.Out);
        // Opening the menu moves Button_RemoveADs from 940 1560 to 940 1460.
        Assert.Contains("940 1560\n940 1460\n", run.Out);
        string menu = run.LastShow;
        Assert.DoesNotContain("  About\n", menu);
        Assert.Contains("Falling", menu);
        Assert.Matches("Fps \"(59|60)\"", menu);
    }

    [Fact]
    public void FaqToggleOpensAndClosesItsAnswer()
    {
        Views.RegisterAll();
        GameObject shelf = new GameObject("Shelf");
        shelf.SetActive(false);// the Canvas as the game instantiates it, its scripts not started
        GameObject canvas = Object.Instantiate(Resources.Load<GameObject>("Canvas"), shelf.transform);
        Transform faq = canvas.GetComponent<UIRoot>().mainPanel._about.transform.GetChild(5);
        Toggle toggle = faq.GetChild(4).GetComponent<Toggle>();
        Transform answer = faq.GetChild(5);
        Assert.Equal("Answer3", answer.name);
        toggle.isOn = true;
        for (int i = 0; i < 31; i++)
            Engine.Frame();
        Assert.Equal(1, answer.localScale.y);
        Assert.Equal(new Vector2(0, 80), answer.GetComponent<RectTransform>().sizeDelta);
        toggle.isOn = false;
        for (int i = 0; i < 31; i++)
            Engine.Frame();
        Assert.Equal(0, answer.localScale.y);
        Object.DestroyImmediate(shelf);
    }

    [Fact]
    public void RemoveAdsIsRefusedAndTheOtherStoreButtonsAskTheSdk()
    {
        Player run = Player.Run("wait 4\nclick Button_Menu\nwait 1\nclick Button_RemoveADs\nwait 0.1\nshow\nclick Button_OK\nclick Button_Restore\nclick Button_Share\nclick Button_Rate\nclick Button_More\nwait 0.1\nshow\n");
        Assert.Contains("  PayFailed\n", run.Out);
        Assert.Contains("  PayFailed\n", run.LastShow);
        Assert.Contains("SDK 4 (no answer)", run.Err);
        Assert.Contains("SDK 5 (no answer)", run.Err);
        Assert.Contains("SDK 902 (no answer)", run.Err);
        Assert.Null(run.Pref("removeADs"));
    }
}
