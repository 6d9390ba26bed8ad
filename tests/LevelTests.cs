/*
 * Checks the level 1 tutorial, the chapter record kept after a win, dropping and snapping pieces,
 * winning, and moving on to the next level. All but one test run the built player; that one drives
 * the game's classes in process.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Playing, winning, the level 1 tutorial, the old level list.
public class LevelTests
{

    [Fact]
    public void Level1TutorialPagesAndStepsRunOnceAndAreRemembered()
    {
        // The tutorial is clicked through twice: first the TutorialStep1 pages, then, after a
        // reload, the three step buttons. After the last reload no TutorialStep object is shown
        // and isStart is saved as 1.
        Player run = Player.Run(Player.InLevel1 + "show\npos TutorialStep1\nclick TutorialStep1\nclick TutorialStep1\nclick TutorialStep1\nclick Button_ReLoad\nwait 1\nclick Button_Step1\nclick Button_Step2\nclick Button_Step3\nclick Button_ReLoad\nwait 1\nshow\n", Player.Played);
        Assert.Contains("      TutorialStep1\n", run.Out);
        Assert.Contains("\n540 560\n", run.Out);
        Assert.DoesNotContain("Exception", run.Err);
        Assert.Equal("1", run.Pref("isStart"));
        Assert.DoesNotContain("TutorialStep", run.LastShow);
    }

    [Fact]
    public void ChapterRecordKeepsTheBestLevelWithinTheChapter()
    {
        // Gives the in-process PlayerPrefs a new temp file of its own instead of the file the
        // player uses.
        PlayerPrefs.path = System.IO.Path.GetTempFileName();
        // The UI root with its two time texts, the SDK receiver with a wheel item, and the level
        // checker are built by hand instead of loaded from the Canvas prefab.
        UIRoot ui = new GameObject("Canvas").AddComponent<UIRoot>();
        ui.vectoryTime = new GameObject("VictoryTime").AddComponent<Text>();
        ui.selectTimeLevel = new GameObject("BestTime").AddComponent<Text>();
        UnityCallSDK sdk = new GameObject("UnityCallSDK").AddComponent<UnityCallSDK>();
        sdk._myItem = new GameObject("Wheel1").AddComponent<SelectLevelItem>();
        VectoryCheck check = new GameObject("Level").AddComponent<VectoryCheck>();
        PlayerPrefs.SetInt("max2", 50);
        // Level 90 + 20 is level 20 of the second chapter, which is below the stored 50, so max2
        // stays 50.
        GameController.Instance.currentLevel = 90 + 20;
        check.PassLevelBackReStoreData();
        Assert.Equal(50, PlayerPrefs.GetInt("max2"));
        // Level 90 + 60 is level 60 of that chapter, which beats 50, so max2 becomes 60.
        GameController.Instance.currentLevel = 90 + 60;
        check.PassLevelBackReStoreData();
        Assert.Equal(60, PlayerPrefs.GetInt("max2"));
    }
}

// Playing and winning a level.
public class PlayTests
{

    [Fact]
    public void DropsSnapToTheGridAndADropOutsideThePlayCircleGoesBack()
    {
        // The drop at 100 100 lies outside the play circle, so the piece goes back to 420 600 with
        // the error sound; the drop at 290 615 snaps to 300 600 with the move-end sound.
        Player run = Player.Run(Player.InLevel1 + "wait 1\nshow\ndrag Square(Clone):3 100 100\nwait 1.5\npos Square(Clone):3\ndrag Square(Clone):3 290 615\npos Square(Clone):3\n", Player.Tutored);
        Assert.Contains("LevelTimeText \"00:01\"", run.Out);
        Assert.EndsWith("420 600\n300 600\n", run.Out);
        Assert.Contains("play ErrorSound", run.Err);
        Assert.Contains("play MoveEndSound", run.Err);
    }

    [Fact]
    public void WinShowsTheTimeKeepsTheBestTimePaysCoinsAndUnlocksTheNextLevel()
    {
        // The first win takes 2 seconds and the win after the restart takes 5, so the best time,
        // saved under key "1", stays 00:02; the two wins make 20 coins.
        Player run = Player.Run(Player.InLevel1 + "wait 2\ndrag Square(Clone):4 540 600\nshow\nclick Button_Restart\nwait 5\ndrag Square(Clone):4 540 600\nclick Button_Home\nwait 2\nshow\n", Player.Tutored);
        Assert.Contains("VictoryTime \"用时：00:02\"", run.Out);
        Assert.Contains("play VictorySound", run.Err);
        Assert.Contains("BestTime \"最佳用时：00:02\"", run.Out);
        Assert.Contains("  SelectPanel\n", run.LastShow);
        Assert.Equal("2", run.Pref("1"));
        Assert.Equal("20", run.Pref("Game_Coins"));
        Assert.Equal("1", run.Pref("lock2"));
        Assert.Equal("1", run.Pref("max1"));
        Assert.Contains("WheelProgress \"1/90\"", run.LastShow);
    }

    [Fact]
    public void ASolutionWhosePiecesMeetAtTheAreasOriginWins()
    {
        Player run = Player.Run(Player.InLevel1 + "wait 1\ndrag Square(Clone):3 480 900\ndrag Square(Clone):4 600 900\nshow\n", Player.Tutored);
        Assert.Contains("VictoryTime", run.Out);
    }

    [Fact]
    public void ALevelWithNoLayoutOfItsOwnPlaysThePlaceholderAndTheWheelShowsTheNewRecord()
    {
        Player run = Player.Run(Player.InLevel1 + "wait 1\ndrag Square(Clone):4 420 480\nclick Button_Home\nwait 2\nshow\n", Player.Tutored + "i|max1|3\ni|lock4|1\n");
        Assert.Contains("加载的是 4", run.Err);
        Assert.DoesNotContain("Exception", run.Err);
        Assert.Equal("4", run.Pref("max1"));
        Assert.Contains("WheelProgress \"4/90\"", run.LastShow);
    }

    [Fact]
    public void NextAfterTheLastLevelOfTheChapterGoesBackToTheWheel()
    {
        // With max1 89 and lock90 set, winning the level Play opens and then pressing Next returns
        // to the wheel at 90/90 and unlocks chapter 2.
        Player run = Player.Run(Player.InLevel1 + "drag Diamond(Clone):2 480 660\nclick Button_Next\nwait 2\nshow\n", Player.Tutored + "i|max1|89\ni|lock90|1\n");
        string last = run.LastShow;
        Assert.Contains("WheelProgress \"90/90\"", last);
        Assert.DoesNotContain("MapObjects", last);
        Assert.Equal("1", run.Pref("zhangjieLock2"));
    }
}
