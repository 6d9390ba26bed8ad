using Xunit;

// Job 12: the coin rewards (the SDK's rewarded ads answer "55", "56" and "13").
public class RewardTests
{
    const string Played = "i|xinshou1|1\ni|PlayerFirst|1\ni|isStart|1\n";
    const string WinLevel1 = "wait 4\nclick Button_Start\nwait 3\nclick Button_Play\nwait 1\ndrag Square(Clone):4 540 600\n";

    [Fact]
    public void DoubleCoinsAndTheFreeCoinsOfferedAtTheNextLevelAreAdded()
    {
        Player run = Player.Run(WinLevel1 + "click Button_Double\nwait 0.1\nshow\nclick Button_Next\nwait 2\nclick Button_FreeCoins\nwait 0.1\nshow\n", Played, seed: 2);
        Assert.Contains("Toast \"金币翻倍成功\"", run.Out);
        Assert.Contains("Toast \"获得150金币\"", run.Out);
        Assert.Equal("170", run.Pref("Game_Coins"));
    }

    [Fact]
    public void RestartingALevelCanGiveTheRestartBonus()
    {
        Player run = Player.Run("wait 4\nclick Button_Start\nwait 3\nclick Button_Play\nwait 1\nclick Button_ReLoad\nwait 0.1\nshow\n", Played, seed: 1);
        Assert.Contains("Toast \"获得100金币\"", run.Out);
        Assert.Equal("100", run.Pref("Game_Coins"));
    }
}
