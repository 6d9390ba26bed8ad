using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 8, 9, 13 and 14: playing, winning, the level 1 tutorial, the old level list.
public class LevelTests
{
    const string Played = "i|xinshou1|1\ni|PlayerFirst|1\n";
    const string InLevel1 = "wait 4\nclick Button_Start\nwait 3\nclick Button_Play\nwait 1\n";

    [Fact]
    public void Level1TutorialPagesAndStepsRunOnceAndAreRemembered()
    {
        Player run = Player.Run(InLevel1 + "show\nclick TutorialStep1\nclick TutorialStep1\nclick TutorialStep1\nclick Button_ReLoad\nwait 1\nclick Button_Step1\nclick Button_Step2\nclick Button_Step3\nclick Button_ReLoad\nwait 1\nshow\n", Played);
        Assert.Contains("      TutorialStep1\n", run.Out);
        Assert.DoesNotContain("Exception", run.Err);
        Assert.Equal("1", run.Pref("isStart"));
        Assert.DoesNotContain("TutorialStep", run.Out.Substring(run.Out.LastIndexOf("Canvas(Clone)")));
    }

    [Fact]
    public void ChapterRecordKeepsTheBestLevelWithinTheChapter()
    {
        PlayerPrefs.path = System.IO.Path.GetTempFileName();
        UIRoot ui = new GameObject("Canvas").AddComponent<UIRoot>();
        ui.vectoryTime = new GameObject("VictoryTime").AddComponent<Text>();
        ui.selectTimeLevel = new GameObject("BestTime").AddComponent<Text>();
        UnityCallSDK sdk = new GameObject("UnityCallSDK").AddComponent<UnityCallSDK>();
        sdk._myItem = new GameObject("Wheel1").AddComponent<SelectLevelItem>();
        VectoryCheck check = new GameObject("Level").AddComponent<VectoryCheck>();
        PlayerPrefs.SetInt("max2", 50);
        GameController.Instance.currentLevel = 90 + 20;
        check.PassLevelBackReStoreData();
        Assert.Equal(50, PlayerPrefs.GetInt("max2"));
        GameController.Instance.currentLevel = 90 + 60;
        check.PassLevelBackReStoreData();
        Assert.Equal(60, PlayerPrefs.GetInt("max2"));
    }
}
