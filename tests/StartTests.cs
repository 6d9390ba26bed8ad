/*
 * Runs the built player from launch: the health notice and main menu, the first trip to the wheel
 * with its guide, and the debug keys and Exit.
 */
using Xunit;

// The start, the way to the level wheel with its first-run guide, the debug keys and Exit.
public class StartTests
{
    [Fact]
    public void StartShowsTheHealthNoticeThenFadesIntoTheMainMenuAndGives200Coins()
    {
        Player run = Player.Run("wait 1\nshow\nwait\nwait 3\nshow\n");
        Assert.Contains("    HealthJK \"抵制不良游戏", run.Out);
        string menu = run.LastShow;
        Assert.DoesNotContain("HealthPage", menu);
        Assert.Contains("  MainPanel\n", menu);
        Assert.Contains("ABCDE  收到消息：801|1", run.Err);
        Assert.Contains("IndexOutOfRangeException", run.Err);
        Assert.Equal("200", run.Pref("Game_Coins"));
    }

    [Fact]
    public void MainMenuToTheWheelTurnsToTheNewestLevelAndShowsTheGuideOnce()
    {
        Player run = Player.Run("wait 4\nclick Button_Start\nwait 3\nshow\nclick Button_GuideNext\nclick Button_GuideNext\nclick Button_GuideNext\nwait 2\nshow\n", "i|PlayerFirst|1\ni|max1|20\n");
        string first = run.Shows[1];
        Assert.Contains("  SelectGuide\n", first);
        Assert.Contains("SwipeHint", first);
        Assert.Contains("WheelProgress \"20/90\"", first);
        // With max1 20, the wheel turns to show levels 18 to 24.
        Assert.All(new[] { 18, 19, 20, 21, 22, 23, 24 }, level => Assert.Contains("Number \"" + level + "\"", first));
        Assert.DoesNotContain("SelectGuide", run.LastShow);
        Assert.Equal("1", run.Pref("xinshou1"));
    }

    [Fact]
    public void DebugKeysAnswerForTheSdkAndExitEndsTheGame()
    {
        // Key M with Alpha4 makes the SDK answer 54|0; Exit ends the game before the final show
        // runs, so standard output stays empty.
        Player run = Player.Run("wait 4\nkey M Alpha4\nwait 0.1\nkey M C\nwait 0.1\nclick Button_Exit\nshow\n");
        Assert.Contains("ABCDE  收到消息：54|0", run.Err);
        Assert.Null(run.Pref("1_ADsTime"));
        Assert.Null(run.Pref("Game_Coins"));
        Assert.Equal("", run.Out);
    }
}
