/*
 * Drives the built player through the level wheel: its difficulty and lock display, jumping to a
 * level, changing chapter, and unlocking levels and chapters by ads or from the old level list.
 */
using Xunit;

// The level wheel, unlocking levels and chapters, the old level list.
public class SelectTests
{

    [Fact]
    public void WheelShowsDifficultyJumpsToAClickedLevelChangesChapterAndGoesBack()
    {
        Player run = Player.Run(Player.ToWheel + "show\nclick Wheel1\nwait 1\nshow\nclick Button_Right\nwait 1\nshow\nclick Button_PrevChapter\nwait 1\nclick Button_Back\nwait 1\nshow\n", Player.Played + "i|max1|40\ni|lock41|1\n");
        // Shows[0] is the output before the first show, so shows[1] is the first show.
        string[] shows = run.Shows;
        Assert.Contains("    DifficultyLight\n", shows[1]);
        Assert.Contains("        Star3\n", shows[1]);
        Assert.DoesNotContain("Star4", shows[1]);
        Assert.DoesNotContain("LockImage", shows[1]);
        // After Wheel1 is clicked, the wheel shows levels 40 to 46, and one of them carries a
        // lock.
        Assert.All(new[] { 40, 41, 42, 43, 44, 45, 46 }, level => Assert.Contains("Number \"" + level + "\"", shows[2]));
        Assert.Contains("LockImage", shows[2]);
        Assert.Contains("UnlockChapterProgress \"0/3\"", shows[3]);
        Assert.Contains("  MainPanel\n", shows[4]);
        Assert.DoesNotContain("SelectPanel", shows[4]);
    }

    [Fact]
    public void LockedLevelIsUnlockedByAnAdAndLoads()
    {
        // With the wheel on level 1, Wheel6 holds level 2, so the ad unlocks and loads level 2,
        // which has six squares.
        Player run = Player.Run(Player.ToWheel + "click Wheel6\nwait 1\nclick Button_Play\nshow\nclick Button_UnlockAd\nwait 2\nshow\n", Player.Played);
        Assert.Contains("UnlockLevel", run.Out);
        Assert.Equal(6, run.LastShow.Split("Square(Clone)").Length - 1);
        Assert.Equal("1", run.Pref("lock2"));
    }

    [Fact]
    public void LockedChapterIsUnlockedByThreeAds()
    {
        // Two ads bring the chapter to 2/3; the third unlocks chapter 2 and its first level, 91.
        Player run = Player.Run(Player.ToWheel + "click Button_Right\nwait 1\nclick Button_UnlockChapterAd\nwait 0.1\nclick Button_UnlockChapterAd\nwait 0.1\nshow\nclick Button_UnlockChapterAd\nwait 1\nshow\n", Player.Played);
        Assert.Contains("UnlockChapterProgress \"2/3\"", run.Out);
        Assert.DoesNotContain("UnlockChapter", run.LastShow);
        Assert.Equal("1", run.Pref("zhangjieLock2"));
        Assert.Equal("1", run.Pref("lock91"));
    }

    [Fact]
    public void OldLevelListCellLoadsItsLevel()
    {
        Player run = Player.Run(Player.ToWheel + "show\nclick Unlock\nwait 1\nshow\n", Player.Played);
        Assert.Contains("Locked \"未解锁\"", run.Out);
        Assert.Equal(4, run.LastShow.Split("Square(Clone)").Length - 1);
    }
}
