/*
 * Plays races on Map1 to Map3, either by loading the race scene directly or by going through the
 * menus, then advances time in steps of 0.0333 s and swipes to shift. It reads the player's
 * CarController, the InGameManager and the shown texts. Start loads a map and picks a difficulty,
 * and Ride then steps frames until InGameManager reports the race done, shifting up at SHIFT_POINT
 * when asked to. Tests that use Start set DataStorage's RaceType themselves, since Start does not
 * set it. Rewards, unlocked checkpoints and the daily race count are read back from DataManager
 * once the result shows.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using GameHost;
using UnityEngine;
using Xunit;

/// <summary>The race (Map1-3): difficulty, countdown, gears, opponent, nitro, finish, result.</summary>
public class RaceTests
{
    /// <summary>
    /// The getter looks the player up on each use, so it follows the new player after a restart
    /// loads the scene again.
    /// </summary>
    static CarController Player { get { return InGameManager.Instance.Player.GetComponent<CarController>(); } }

    /// <summary>Loads a race scene as the bike screen's start does, and picks a difficulty.</summary>
    static void Start(Game game, string map, string difficulty)
    {
        // Loading the level directly skips the menus, so the race type is whatever DataStorage
        // already holds.
        Application.LoadLevel(map);
        game.Do("wait 0.5", "tap " + difficulty);
    }

    /// <summary>Rides to the line; a prompt rider shifts up as soon as the revs reach the shift point.</summary>
    static void Ride(Game game, bool shift)
    {
        // The loop runs at most 7000 frames of 0.0333 s, about 233 s of game time, so a race that
        // never ends stops the loop instead of hanging the test.
        for (int frame = 0; frame < 7000 && !InGameManager.Instance.raceIsDone; frame++)
        {
            // Upshifts happen only below gear 4 and only once RevsFactor has reached SHIFT_POINT.
            // A frame that shifts takes the place of that frame's wait.
            if (shift && Player.GearNum < 4 && Player.RevsFactor >= CarController.SHIFT_POINT) game.Do("swipe up");
            else game.Do("wait 0.0333");
        }
    }

    [Fact]
    public void CareerRaceFromTheMenuIsWonPaidAndUnlocksTheNextRace()
    {
        using (Game game = new Game())
        {
            // Two taps on next from the career map pick the race, and the waits lead through the
            // bike screen to the difficulty panel, whose buttons show each level's reward.
            game.Do("tap race", "wait 1", "tap career", "wait 1", "tap next", "wait 1", "tap next", "wait 1.5", "tap start", "wait 2", "wait 0.5");
            Assert.StartsWith("Map", Application.loadedLevelName);
            // Easy pays 100 $ and hard pays 300 $ plus 1 RP; the easy text keeps a trailing space
            // where the RP part would stand.
            Assert.Equal("REWARD 100 $ ", Commands.Shown("easy").GetComponent<UIButton>().Text);
            Assert.Equal("REWARD 300 $ + 1 RP", Commands.Shown("hard").GetComponent<UIButton>().Text);
            game.Do("tap easy", "wait 3.5");
            Assert.True(game.Shown("switch"));
            // The countdown reads 4 at 3.5 s after choosing and START 4 s later, and control
            // passes to the player 1.1 s after that. This gives 3.5 + 4 + 1.1 = 8.6 s, which is
            // why the other tests wait 8.5 to 9 s before riding.
            Assert.Equal("4", game.Text("countdown"));
            game.Do("wait 4");
            Assert.Equal("START", game.Text("countdown"));
            Assert.Null(InGameManager.Instance.Player.GetComponent<CarUserControl>());
            game.Do("wait 1.1");
            Assert.NotNull(InGameManager.Instance.Player.GetComponent<CarUserControl>());
            Assert.Equal(ComputerControl.Difficulty.EASY, InGameManager.Instance.Computer.GetComponent<ComputerControl>().difficulty);
            game.Do("wait 1");
            // A second into the race, the HUD shows gear 1 and the rounded current speed, and the
            // engine sound is pitched above 1.2.
            Assert.Equal("1", game.Text("gear"));
            Assert.Equal("" + Mathf.RoundToInt(Player.CurrentSpeed), game.Text("speed"));
            Assert.True(Player.GetComponents<AudioSource>()[0].pitch > 1.2f);

            Ride(game, true);
            game.Do("wait 0.5");
            // Half a second after the finish, the brake light is on and the result panel shows the
            // win.
            Assert.True(Player.transform.FindChild("brake_light").renderer.enabled);
            Assert.Equal("YOU  WON", game.Text("result"));
            Assert.Equal("100 $", game.Text("reward_dollars"));
            Assert.Matches(new Regex(@"^\d+:\d+:\.\d min$"), game.Text("time"));
            // Winning on easy gives 1100 + 100 = 1200 $, unlocks checkpoint 0, uses one of the
            // day's RACES_PER_DAY races and leaves an interstitial ad loaded.
            Assert.Equal(1200, DataManager.Instance.MyDollars);
            Assert.Equal(1, DataManager.Instance.GetCheckPointValue(0));
            Assert.Equal(DataManager.RACES_PER_DAY - 1, DataManager.Instance.racesLeft());
            Assert.True(AdmobAd.Instance().InterstitialLoaded);
            game.Do("tap finish", "wait 1.5");
            Assert.Equal("Main", Application.loadedLevelName);
        }
    }

    [Fact]
    public void HardComputerBeatsARiderWhoNeverShiftsAndPaysNothingThenRestartAndExit()
    {
        using (Game game = new Game())
        {
            // The race type is Career, so the loss is checked against a race that would otherwise
            // pay and unlock a checkpoint.
            DataStorage.getInstance().RaceType = DataStorage.EnumRaceType.Career;
            Start(game, "Map1", "hard");
            // Two shift points within the computer's delay give one shift.
            game.Do("wait 8.7");
            CarController computer = InGameManager.Instance.Computer.GetComponent<CarController>();
            // Raise is private, so reflection calls it twice with UP, one frame of 0.0333 s apart;
            // 0.3 s later GearNum reads 1.
            MethodInfo raise = typeof(CarController).GetMethod("Raise", BindingFlags.NonPublic | BindingFlags.Instance);
            raise.Invoke(computer, new object[] { CarController.ShiftType.UP });
            game.Do("wait 0.0333");
            raise.Invoke(computer, new object[] { CarController.ShiftType.UP });
            game.Do("wait 0.3");
            Assert.Equal(1, computer.GearNum);
            // Riding without shifting loses to the hard computer. The loss pays 0 $, leaves the
            // wallet at 1100 $ and checkpoint 0 locked, but still uses one race of the day.
            Ride(game, false);
            game.Do("wait 0.5");
            Assert.Equal("YOU  LOSE", game.Text("result"));
            Assert.Equal("0 $", game.Text("reward_dollars"));
            Assert.Equal(1100, DataManager.Instance.MyDollars);
            Assert.Equal(0, DataManager.Instance.GetCheckPointValue(0));
            Assert.Equal(DataManager.RACES_PER_DAY - 1, DataManager.Instance.racesLeft());

            // restart reloads the same map with the difficulty panel, and exit, tapped while the
            // countdown runs, returns to Main.
            game.Do("tap restart", "wait 1.5");
            Assert.Equal("Map1", Application.loadedLevelName);
            Assert.True(game.Shown("easy"));
            game.Do("tap easy", "wait 3.5", "tap exit", "wait 1.5");
            Assert.Equal("Main", Application.loadedLevelName);
        }
    }

    [Fact]
    public void QuickRaceEndsAtTheFinishLineAndItsWinPaysNoRewardAndUnlocksNothing()
    {
        using (Game game = new Game())
        {
            // In a quick race, even a win pays nothing and unlocks no checkpoint.
            DataStorage.getInstance().RaceType = DataStorage.EnumRaceType.Quick;
            Start(game, "Map2", "medium");
            Assert.Equal(InGameManager.Difficulty.Medium, InGameManager.Instance.LevelOfDifficulty);
            // A track whose start line is not at z 0: the race ends at its finish line.
            Vector3 ahead = new Vector3(0, 0, 100);
            // The manager and both riders are all moved by the same 100, so they keep their places
            // relative to each other.
            InGameManager.Instance.transform.position += ahead;
            InGameManager.Instance.Player.transform.position += ahead;
            InGameManager.Instance.Computer.transform.position += ahead;
            game.Do("wait 8.5");
            Ride(game, true);
            // The race ends with the player between FinishLine and 3 units past it, so the end is
            // measured from FinishLine, not from z 0.
            Assert.InRange(Player.transform.position.z, InGameManager.Instance.FinishLine.position.z, InGameManager.Instance.FinishLine.position.z + 3);
            game.Do("wait 0.5");
            Assert.Equal("YOU  WON", game.Text("result"));
            Assert.Equal(1100, DataManager.Instance.MyDollars);
            Assert.Equal(0, DataManager.Instance.GetCheckPointValue(0));
        }
    }

    [Fact]
    public void ShiftsAreRatedByTheRevs()
    {
        using (Game game = new Game())
        {
            Start(game, "Map1", "easy");
            game.Do("wait 9");
            // sr is the lever's light, and colorsWarning holds one color per rating. Index 0 is
            // for a shift made at once, 1 for a shift at SHIFT_POINT, and 2 is shown when the revs
            // reach 1 without a shift.
            UIGearbox lever = Game.Find<UIGearbox>();
            SpriteRenderer light = lever.sr;
            game.Do("swipe up", "wait 0.1");
            Assert.True(light.enabled);
            Assert.Equal(lever.colorsWarning[0], light.color);
            Assert.Equal("2", game.Text("gear"));
            while (Player.RevsFactor < CarController.SHIFT_POINT) game.Do("wait 0.0333");
            game.Do("swipe up", "wait 0.1");
            Assert.Equal(lever.colorsWarning[1], light.color);
            while (Player.RevsFactor < 1f) game.Do("wait 0.0333");
            game.Do("wait 0.1");
            Assert.Equal(lever.colorsWarning[2], light.color);
            // Two seconds later the light goes out, and enough swipes down bring the gearbox to
            // neutral, shown as N.
            game.Do("wait 2");
            Assert.False(light.enabled);
            game.Do("swipe down", "swipe down", "swipe down", "swipe down");
            Assert.Equal("N", game.Text("gear"));
        }
    }

    [Fact]
    public void NitroFillsAtTheStartBoostsOnceAndIsUsedUp()
    {
        using (Game game = new Game())
        {
            // Nitro is an upgrade stored for car 0, so it is written before the race scene loads.
            DataManager.Skills skills = new DataManager.Skills();
            skills.HasNitro = true;
            DataManager.Instance.WriteUpgradesCarByIndex(0, skills);
            Start(game, "Map1", "easy");
            // Four seconds after the tap on easy, the nitro refuses with a message, and its label
            // shows the same text wrapped onto three lines.
            game.Do("wait 4", "tap nitro");
            Assert.Equal("The nitro is not ready yet", Game.Find<UIClockNitro>().Text);
            Assert.Equal("The nitro\nis not\nready yet", Game.Find<UIClockNitro>().transform.FindChild("txt").GetComponent<TextMesh>().text);
            // By 11.5 s it reads PRESS. Pressing it boosts and clears HasNitro in the save, so the
            // nitro is spent beyond this race too.
            game.Do("wait 7.5");
            Assert.Equal("PRESS", Game.Find<UIClockNitro>().Text);
            game.Do("tap nitro");
            Assert.True(Player.IsBoosting);
            Assert.False(DataManager.Instance.ReadUpgradesCarByIndex(0).HasNitro);
            // After 3 s the boost has ended, and another tap only reports that the nitro is used
            // up.
            game.Do("wait 3", "tap nitro");
            Assert.Equal("Out of nitro", Game.Find<UIClockNitro>().Text);
            Assert.False(Player.IsBoosting);
        }
    }

    [Fact]
    public void SwitchTurnsTheCameraAndHidesTheBuildingsOnTheOtherSideAndMudguardsLeanWithTheBike()
    {
        using (Game game = new Game())
        {
            // Map3 puts both riders in night mode and gives the player the texture named after the
            // selected rider's index.
            Start(game, "Map3", "easy");
            Assert.True(InGameManager.Instance.Player.NightMode && InGameManager.Instance.Computer.NightMode);
            Assert.Equal("skin_" + DataManager.Instance.SelectedBiker, InGameManager.Instance.Player.transform.FindChild("biker/biker-v3").renderer.material.mainTexture.name);
            // switch turns the camera to a yaw of about 270 degrees and hides the buildings; a
            // second switch shows them again.
            game.Do("wait 3.5", "tap switch", "wait 1.5");
            Assert.False(InGameManager.Instance.buildings.activeSelf);
            Assert.InRange(Camera.main.transform.eulerAngles.y, 268f, 272f);
            game.Do("tap switch", "wait 1.5");
            Assert.True(InGameManager.Instance.buildings.activeSelf);

            // A mudguard keeps its place at its wheel when the bike leans.
            Transform bike = InGameManager.Instance.Player.transform, wheel = bike.FindChild("wheel_front");
            // The mudguard's offset from the wheel model, taken in the bike's own frame, must come
            // out the same after a 30 degree roll about z, to within 0.001.
            Vector3 offset = Quaternion.Inverse(bike.rotation) * (wheel.FindChild("mudguard").position - wheel.FindChild("model").position);
            bike.rotation = bike.rotation * Quaternion.Euler(0, 0, 30);
            game.Do("wait 0.1");
            Assert.True(Vector3.Distance(bike.rotation * offset, wheel.FindChild("mudguard").position - wheel.FindChild("model").position) < 0.001f);
        }
    }
}
