/*
 * Checks the menu scene, launched with no saved prefs unless some are given. It covers the music
 * and sound managers being made once, the play count and its Android call, the logo, the buttons
 * that load other scenes, the more-games badge, the sound and music switches, clearing prefs with
 * D, the lights, and the IsSameOrSubclassOf helper.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void LaunchMakesTheMusicOnceDropsTheLogoAndCountsOnePlay()
    {
        // The script goes to the rankings and back, so counting manager lines after the last scene
        // 0 shows that returning makes no second music or sound manager.
        var run = new Run("wait 1.5\nshow Logo\nshow Chanllenge\nclick Logo\nclick Rank\nclick Back\nwait 0.1\nshow\n");
        Assert.Contains("Logo pos=(0, 4.226, 0)", run.Lines);
        Assert.Contains("Chanllenge", run.Lines);
        Assert.Equal(1, run.After("scene: 0").Count(l => l.StartsWith("MusicManager")));
        Assert.Equal(1, run.After("scene: 0").Count(l => l.StartsWith("SoundManager")));
        Assert.Equal(1, run.Pref("PlayCount"));
        Assert.DoesNotContain("android: saveParam(6)", run.Lines);
        // A second launch, starting from PlayCount 1, makes the call the first launch skipped and
        // stores 2.
        var second = new Run("wait 0.1\n", "PlayCount=1");
        Assert.Contains("android: saveParam(6)", second.Lines);
        Assert.Equal(2, second.Pref("PlayCount"));
    }

    [Fact]
    public void ModeButtonLoadsTheSelectScene()
    {
        var run = new Run("wait 1\nclick TimeAttack\nwait 0.1\n");
        Assert.Contains("scene: 1", run.Lines);
    }

    [Fact]
    public void MoreGamesLowersTheBadgeShareAndEscapeCallAndroid()
    {
        // Each MoreGame click lowers the badge by one and makes one saveParam(7) call; Share and
        // Escape add one call each.
        var run = new Run("wait 1\nshow MoreGame\nclick MoreGame\nshow MoreGame\nclick MoreGame\nshow MoreGame\nclick MoreGame\nshow MoreGame\nclick Logo\nclick Share\nkey Escape\n");
        string[] badges = run.Lines.Where(l => l.StartsWith("MoreGameBadge")).ToArray();
        Assert.Equal(new[] { "MoreGameBadge sprite=badge3", "MoreGameBadge sprite=badge2", "MoreGameBadge sprite=badge1" }, badges);
        Assert.Equal(3, run.Count("android: saveParam(7)"));
        Assert.Equal(1, run.Count("android: saveParam(1)"));
        Assert.Equal(1, run.Count("android: saveParam(2)"));
    }

    [Fact]
    public void LogoShowsTheSecondRowAndRankLoadsTheRankings()
    {
        var run = new Run("wait 1\nshow Canvas\nclick Logo\nshow Canvas\nclick Rank\nwait 0.1\n");
        // Exactly one Share line means the Canvas dump taken before the Logo click had none.
        Assert.Single(run.Lines, "Share");
        Assert.Contains("scene: 4", run.Lines);
    }

    [Fact]
    public void SoundAndMusicChoicesAreStoredShownAndObeyed()
    {
        // Dropping blank lines and every line with a colon keeps only object lines: turning sound
        // off shows the SoundOn button, and turning music off sets volume 0, which MusicOn
        // restores to 0.3.
        var run = new Run("wait 1\nclick Logo\nclick SoundOff\nwait 0.1\nshow Sound\nclick MusicOff\nwait 0.1\nshow MusicManager\nclick SoundOn\nclick MusicOn\nwait 0.1\nshow MusicManager\nshow Sound\n");
        Assert.Equal(new[] { "Sound", "SoundOn", "MusicManager volume=0", "MusicManager volume=0.3", "Sound", "SoundOff" },
            run.Lines.Where(l => l != "" && !l.Contains(':')).ToArray());
        // Only two click sounds come from the five clicks.
        Assert.Equal(2, run.Count("sound: click"));
        Assert.Equal(0, run.Pref("Sound"));
        Assert.Equal(0, run.Pref("Music"));
    }

    [Fact]
    public void KeyDClearsAllSavedData()
    {
        var run = new Run("wait 0.1\nkey D\n", "Gold=500 Stage=3");
        Assert.Empty(run.Prefs);
    }

    [Fact]
    public void LightsTurnAndBlink()
    {
        var run = new Run("wait 0.5\nshow Light\nshow Slash\nwait 0.2\nshow Slash\n");
        Assert.Contains("Light rot=(0, 0, 15)", run.Lines);
        Assert.Equal(2, run.Lines.Where(l => l.StartsWith("Slash sprite=slash alpha=")).Distinct().Count());
    }

    [Fact]
    public void IsSameOrSubclassOfAnswersForTheTypeAndItsSubclassesOnly()
    {
        Assert.True(typeof(MonoBehaviour).IsSameOrSubclassOf(typeof(MonoBehaviour)));
        Assert.True(typeof(Button).IsSameOrSubclassOf(typeof(MonoBehaviour)));
        Assert.False(typeof(Sprite).IsSameOrSubclassOf(typeof(MonoBehaviour)));
    }
}
