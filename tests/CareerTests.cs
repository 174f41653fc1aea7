/*
 * Scripts taps, key presses and waits through Game.Do and checks the career map, the race options
 * and the bike screen against the progress kept in DataManager and the selection kept in
 * DataStorage. Progress is written straight into DataManager, mostly through Win, before the taps
 * that read it. Each test owns one Game and disposes it with using, and Launch inside a test
 * starts the game again on the same saved data.
 */
using GameHost;
using UnityEngine;
using Xunit;

/// <summary>Career map, race options and the bike screen, up to the start of a race.</summary>
public class CareerTests
{
    /// <summary>
    /// Records races won at one checkpoint; as CheckpointsKeepTheMostRacesWonAndUnlockInOrder
    /// checks, a smaller count does not lower a stored one, and 3 wins are needed before a
    /// checkpoint counts as reached.
    /// </summary>
    static void Win(int checkpoint, int races)
    {
        DataManager.Instance.SetAvailableCheckpoints(checkpoint, races);
    }

    /// <summary>
    /// Checkpoint 0 has all 3 races and checkpoint 1 has 2, so the map selects checkpoint 1 and
    /// shows point_1 but not point_2; with 2 wins, star 1 is orange and star 2 gray. map_right from
    /// there hides both next and map_right, map_left brings next back, and tapping point_0 selects
    /// it and shows its race_3 in place of the map point.
    /// </summary>
    [Fact]
    public void MapTakesTapsUpToOnePastTheLastReachedAndShowsStars()
    {
        using (Game game = new Game())
        {
            Win(0, 3);
            Win(1, 2);
            game.Launch();
            game.Do("tap race", "wait 1", "tap career", "wait 1");
            Assert.Equal(1, DataStorage.getInstance().SelectedCheckpoint);
            Assert.True(game.Shown("point_1") && !game.Shown("point_2"));
            UIMapPoint point = Commands.Shown("point_1").GetComponent<UIMapPoint>();
            Assert.Equal(point.cOrange, point.srPoints[1].color);
            Assert.Equal(point.cGray, point.srPoints[2].color);
            Assert.True(game.Shown("next"));
            game.Do("tap map_right", "wait 1");
            Assert.False(game.Shown("next") || game.Shown("map_right"));
            game.Do("tap map_left", "wait 1");
            Assert.True(game.Shown("next"));
            game.Do("tap point_0", "wait 1");
            Assert.Equal(0, DataStorage.getInstance().SelectedCheckpoint);
            Assert.True(game.Shown("race_3") && !game.Shown("point_0"));
        }
    }

    /// <summary>
    /// RACES_PER_DAY calls to raceDone leave no races for today, so next on the map opens the shop
    /// instead of the race options; closing the shop lands on the main menu, where race and sound
    /// show.
    /// </summary>
    [Fact]
    public void NextOpensTheShopWhenNoRacesAreLeftAndItsCloseBringsTheMenuBack()
    {
        using (Game game = new Game())
        {
            for (int i = 0; i < DataManager.RACES_PER_DAY; i++) DataManager.Instance.raceDone();
            Assert.Equal(0, DataManager.Instance.racesLeft());
            game.Do("tap race", "wait 1", "tap career", "wait 1", "tap next", "wait 1");
            Assert.True(game.Shown("shop_close"));
            Assert.False(game.Shown("race_1") || game.Shown("point_0"));
            game.Do("tap shop_close", "wait 1");
            Assert.False(game.Shown("shop_close"));
            Assert.True(game.Shown("race") && game.Shown("sound"));
        }
    }

    /// <summary>
    /// Winning all NUMBER_OF_CHECKPOINTS checkpoints with 3 races makes the last one reached; the
    /// map then focuses point 20, and map_right does not move past it.
    /// </summary>
    [Fact]
    public void FocusStaysOnTheLastCheckpointWhenAllAreWon()
    {
        using (Game game = new Game())
        {
            for (int i = 0; i < DataManager.NUMBER_OF_CHECKPOINTS; i++) Win(i, 3);
            Assert.Equal(DataManager.NUMBER_OF_CHECKPOINTS - 1, DataManager.Instance.LastReachedCheckpoint);
            game.Do("tap race", "wait 1", "tap career", "wait 1");
            Assert.Equal(20, Game.Find<UIMap>().CurrentPoint);
            game.Do("tap map_right", "wait 1");
            Assert.Equal(20, Game.Find<UIMap>().CurrentPoint);
        }
    }

    [Fact]
    public void CheckpointsKeepTheMostRacesWonAndUnlockInOrder()
    {
        using (Game game = new Game())
        {
            // Nothing is won yet: only point_0 is shown, and it is the selected checkpoint.
            Assert.Equal(-1, DataManager.Instance.LastReachedCheckpoint);
            game.Do("tap race", "wait 1", "tap career", "wait 1");
            Assert.True(game.Shown("point_0") && !game.Shown("point_1"));
            Assert.Equal(0, DataStorage.getInstance().SelectedCheckpoint);
            // Win(0, 2) then Win(0, 1) keeps 2. Win(2, 3) leaves LastReached at -1 because
            // checkpoint 0 is not fully won; Win(0, 3) makes it 0, and Win(1, 3) makes it 2 at
            // once, since checkpoint 2 already had its 3 wins.
            Win(0, 2);
            Win(0, 1);
            Assert.Equal(2, DataManager.Instance.GetCheckPointValue(0));
            Win(2, 3);
            Assert.Equal(-1, DataManager.Instance.LastReachedCheckpoint);
            Win(0, 3);
            Assert.Equal(0, DataManager.Instance.LastReachedCheckpoint);
            Win(1, 3);
            Assert.Equal(2, DataManager.Instance.LastReachedCheckpoint);
        }
    }

    /// <summary>
    /// One race won at checkpoint 0 shows race_1 and race_2 but not race_3, and preselects option
    /// 1, the first race not won; tapping race_1 goes back to option 0. Starting that race puts the
    /// finish line at z 1310.
    /// </summary>
    [Fact]
    public void OptionsMarkWonRacesAndSelectTheNext()
    {
        using (Game game = new Game())
        {
            Win(0, 1);
            game.Do("tap race", "wait 1", "tap career", "wait 1", "tap point_0", "wait 1");
            Assert.Equal("1/2 km", Commands.Shown("race_1").GetComponent<UICareerOption>().txtLaps.Text);
            Assert.True(game.Shown("race_1") && game.Shown("race_2") && !game.Shown("race_3"));
            Assert.Equal(1, DataStorage.getInstance().SelectedOption);
            game.Do("tap race_1");
            Assert.Equal(0, DataStorage.getInstance().SelectedOption);
            game.Do("tap next", "wait 1.5");
            Assert.True(game.Shown("start"));
            game.Do("tap start", "wait 2");
            Assert.Equal(1310f, InGameManager.Instance.FinishLine.localPosition.z);
        }
    }

    /// <summary>
    /// The bike screen opens on bike 0, so car_left is hidden; 14 right taps reach index 14, where
    /// car_right hides too. That bike is not owned, so buy replaces start and leads to the Showroom
    /// with index 14 kept.
    /// </summary>
    [Fact]
    public void BikeScreenBrowsesAllBikesStartsOwnedOnesAndSendsToTheShowroomToBuy()
    {
        using (Game game = new Game())
        {
            game.Do("tap race", "wait 1", "tap quick_race", "wait 1.5");
            Assert.False(game.Shown("car_left"));
            for (int i = 0; i < 14; i++) game.Do("tap car_right", "wait 1.1");
            Assert.Equal(14, CarManager.Instance.CurrentCarIndex);
            Assert.False(game.Shown("car_right"));
            Assert.True(game.Shown("buy") && !game.Shown("start"));
            game.Do("tap buy", "wait 1.5");
            Assert.Equal("Showroom", Application.loadedLevelName);
            Assert.Equal(14, CarManager.Instance.CurrentCarIndex);

            // After a new Launch the bike screen is back on bike 0, start loads a level whose name
            // begins with Map, and the current bike is tagged Player.
            game.Launch();
            game.Do("tap race", "wait 1", "tap quick_race", "wait 1.5", "tap start", "wait 2");
            Assert.StartsWith("Map", Application.loadedLevelName);
            Assert.Equal(0, CarManager.Instance.CurrentCarIndex);
            Assert.Equal("Player", CarManager.Instance.CurrentCar.tag);
        }
    }
}
