/*
 * Drives the main menu through Game, which launches the program on a temporary save folder and
 * feeds it tap, wait, swipe and key commands. Each test then checks what is shown, the saved
 * wallet and the Debug log. Each test gets its own Game and save folder. Calling Launch again
 * within a test starts the program anew on that same folder, so what a test asserts after a
 * relaunch is what the save kept.
 */
using System;
using GameHost;
using UnityEngine;
using Xunit;

/// <summary>The main menu: rider, menus, rewards, sound, exit, video ads.</summary>
public class MenuTests
{
    [Fact]
    public void RiderIsChosenAtFirstLaunchAndKept()
    {
        // Without chooseRider, the rider screen opened by the first launch is left open, so the
        // test picks a rider itself.
        using (Game game = new Game(chooseRider: false))
        {
            Assert.True(game.Shown("ok"));
            // Two steps right from the first rider give index 2, and after the second step the
            // right arrow is no longer shown.
            game.Do("tap biker_right", "wait 0.5", "tap biker_right", "wait 0.5");
            Assert.False(game.Shown("biker_right"));
            game.Do("tap ok", "wait 1");
            Assert.Equal(2, DataManager.Instance.SelectedBiker);
            Assert.True(game.Shown("race"));

            // The relaunch reuses the save folder, so the chosen rider is read back: the rider
            // screen stays closed and the menu opens directly.
            game.Launch();
            Assert.False(game.Shown("ok"));
            Assert.True(game.Shown("race"));
            // Tapping biker reopens the chooser on the saved rider, index 2, rather than on the
            // first one.
            game.Do("tap biker", "wait 1");
            Assert.True(game.Shown("ok"));
            Assert.True(Game.Find<BikerManager>().CurrentBiker.Index == 2);
        }
    }

    [Fact]
    public void MenusLeadToTheMapAndTheBikeScreenAndBack()
    {
        using (Game game = new Game())
        {
            Assert.True(game.Shown("sound") && game.Shown("exit") && !game.Shown("prev"));
            // Each level below the top hides sound and exit and shows prev, and prev climbs back
            // one level at a time, as the two taps at the end show.
            game.Do("tap race", "wait 1");
            Assert.True(game.Shown("career") && game.Shown("prev") && !game.Shown("sound"));
            game.Do("tap career", "wait 1");
            Assert.True(game.Shown("point_0") && game.Shown("next"));
            // Choosing career sets RaceType in DataStorage, the same field the race tests set
            // directly to choose a race type.
            Assert.Equal(DataStorage.EnumRaceType.Career, DataStorage.getInstance().RaceType);
            game.Do("tap prev", "wait 1");
            Assert.True(game.Shown("quick_race") && !game.Shown("point_0"));
            // quick_race leads straight to the bike screen, with start and car_right, without
            // passing the map.
            game.Do("tap quick_race", "wait 1.5");
            Assert.True(game.Shown("start") && game.Shown("car_right"));
            game.Do("tap prev", "wait 1");
            Assert.True(game.Shown("career"));
            game.Do("tap prev", "wait 1");
            Assert.True(game.Shown("race") && game.Shown("sound") && !game.Shown("prev"));
        }
    }

    [Fact]
    public void DailyRewardIsPaidOnceADayAndCountsTheDaysInARow()
    {
        using (Game game = new Game())
        {
            // The first launch pays the day-1 reward of 100 $, so the wallet reads 1000 + 100 =
            // 1100, and the warning text is cleared within 3 s.
            Assert.Equal("Day 1 in a row: you earned 100 $", game.Text("warning"));
            Assert.Equal(1100, DataManager.Instance.MyDollars);
            game.Do("wait 3");
            Assert.Equal("", game.Text("warning"));

            // A second launch on the same day pays nothing, so the wallet stays at 1100.
            game.Launch();
            Assert.Equal(1100, DataManager.Instance.MyDollars);

            // Writing yesterday's date into last_day makes the next launch count a second day in a
            // row: 1100 + 100 = 1200 $.
            SaveFile save = new SaveFile(DataManager.SAVE_NAME, false);
            save.setFlag("last_day", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));
            save.write();
            game.Launch();
            game.Do("wait 1");
            Assert.Equal("Day 2 in a row: you earned 100 $", game.Text("warning"));
            Assert.Equal("1200 $   0 RP", game.Text("wallet"));
        }
    }

    [Fact]
    public void FacebookPaysOnceAndOpensThePageEachTime()
    {
        using (Game game = new Game())
        {
            game.Do("tap facebook");
            // The first tap pays CONST_RP_FACEBOOK_LIKE, which is 2 RP, and the wallet line shows
            // both currencies.
            Assert.Equal(DataStorage.getInstance().CONST_RP_FACEBOOK_LIKE, DataManager.Instance.MyRP);
            Assert.Equal("Thanks for your like: you earned 2 RP", game.Text("warning"));
            Assert.Equal("1100 $   2 RP", game.Text("wallet"));
            // Once the warning has cleared, a second tap pays nothing and shows no warning, yet it
            // still opens the page: the log holds two Open URL lines, one per tap.
            game.Do("wait 3.5", "tap facebook");
            Assert.Equal(2, DataManager.Instance.MyRP);
            Assert.Equal("", game.Text("warning"));
            Assert.Equal(2, game.Log.FindAll(l => l.StartsWith("Open URL")).Count);
        }
    }

    [Fact]
    public void SoundOffIsKeptIntoTheRace()
    {
        using (Game game = new Game())
        {
            game.Do("tap sound");
            // Sound off is stored in both SoundManager and DataStorage.
            Assert.Equal("sound_off", Commands.Shown("sound").GetComponent<UIButton>().label);
            Assert.False(SoundManager.Instance.IsSoundActive);
            Assert.False(DataStorage.getInstance().IsSoundActive);
            // The race is reached through the menus, not by loading the scene, so the setting has
            // to survive the scene change.
            game.Do("tap race", "wait 1", "tap quick_race", "wait 1.5", "tap start", "wait 2", "tap easy", "wait 8");
            Assert.StartsWith("Map", Application.loadedLevelName);
            Assert.False(SoundManager.Instance.IsSoundActive);
            // Every AudioSource on each car audio and semaphore object must be at volume 0, not
            // only the first source.
            foreach (GameObject go in UnityEngine.Host.Objects())
                if (go.GetComponent<CarAudio>() != null || go.GetComponent<Semaphore>() != null)
                    foreach (AudioSource source in go.GetComponents<AudioSource>()) Assert.Equal(0f, source.volume);
            // Leaving the race returns to the menu, where one tap on sound turns it back on.
            game.Do("tap exit", "wait 1.5", "tap sound");
            Assert.True(SoundManager.Instance.IsSoundActive);
        }
    }

    [Fact]
    public void ExitFadesThenQuits()
    {
        using (Game game = new Game())
        {
            // One second into the exit, the screen is nearly opaque and the volume nearly zero,
            // but the quit is requested only after a further second.
            game.Do("tap exit", "wait 1");
            Assert.False(UnityEngine.Host.QuitRequested);
            Assert.True(Game.Find<FadeScreen>().GetComponent<SpriteRenderer>().color.a > 0.9f);
            Assert.True(SoundManager.Instance.Volume < 0.1f);
            game.Do("wait 1");
            Assert.True(UnityEngine.Host.QuitRequested);
        }
    }

    [Fact]
    public void VideoAdPaysOnlyWhenItFinished()
    {
        using (Game game = new Game())
        {
            // With no video ready, the tap only warns and pays nothing; with one ready, it pays 1
            // RP.
            AdSystem.VideosReady = 0;
            game.Do("tap free_rp");
            Assert.Equal("No video is ready, try again later", game.Text("warning"));
            Assert.Equal(0, DataManager.Instance.MyRP);
            AdSystem.VideosReady = 1;
            game.Do("tap free_rp");
            Assert.Equal("You earned 1 RP for watching the video", game.Text("warning"));
            Assert.Equal(1, DataManager.Instance.MyRP);
        }
    }
}
