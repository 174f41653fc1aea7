/*
 * Drives the garage from the main menu through its upgrade, paint and bike-list panels and back,
 * checking money and levels saved in DataManager and the current bike in CarManager. ToGarage
 * returns a Game already in the garage, which the caller disposes with using. Prices, speeds and
 * warnings are read from the shown buttons and texts, and one test loads Map1 to see an upgrade
 * reach the race.
 */
using GameHost;
using UnityEngine;
using Xunit;

/// <summary>Garage: upgrades, paint, bike list, back to the menu.</summary>
public class GarageTests
{
    /// <summary>
    /// The Game is handed back undisposed; every caller owns it through a using block.
    /// </summary>
    static Game ToGarage()
    {
        Game game = new Game();
        game.Do("tap garage", "wait 2", "wait 0.5");
        return game;
    }

    /// <summary>
    /// With bike 0 no longer owned, tapping garage leaves the player in Main and shows the warning
    /// instead.
    /// </summary>
    [Fact]
    public void GarageIsRefusedWithoutABike()
    {
        using (Game game = new Game())
        {
            DataManager.Instance.SetAvailableCarsByIndex(0, false);
            game.Do("tap garage", "wait 2");
            Assert.Equal("Main", Application.loadedLevelName);
            Assert.Equal("You have no bike: buy one in the showroom", game.Text("main_warning"));
        }
    }

    [Fact]
    public void UpgradeIsBoughtSavedAndMakesTheBikeFaster()
    {
        using (Game game = ToGarage())
        {
            game.Do("tap wheels", "wait 1");
            Assert.Equal("WHEELS", game.Text("upgrade_title"));
            Assert.Equal("100 $", Commands.Shown("money").GetComponent<UIButton>().Text);
            Assert.Equal("162 km/h", Game.Find<UISkillUpgrade>().txtValue.Text);
            // The shown speed is round((95 + level) × 1.7): level 0 gives about 161.5, shown as
            // 162, and level 1 gives 163.2, shown as 163. The first upgrade costs 100 $ and leaves
            // 1000; the next costs 200 $.
            game.Do("tap money", "wait 1");
            Assert.Equal(1000, DataManager.Instance.MyDollars);
            Assert.Equal(1, DataManager.Instance.ReadUpgradesCarByIndex(0).TopSpeedLevel);
            Assert.Equal("163 km/h", Game.Find<UISkillUpgrade>().txtValue.Text);
            Assert.Equal("200 $", Commands.Shown("money").GetComponent<UIButton>().Text);
            // Level 3 is the last: both buy buttons go and the warning says the wheels are fully
            // upgraded. Tapping wheels again closes the panel back to the skills list.
            game.Do("tap money", "wait 1", "tap money", "wait 1");
            Assert.Equal(3, CarManager.Instance.CurrentCar.TopSpeedLevel);
            Assert.False(game.Shown("money") || game.Shown("credits"));
            Assert.Equal("The wheels are fully upgraded", Game.Find<UISkillUpgrade>().warning.Text);
            game.Do("tap wheels", "wait 1");
            Assert.False(game.Shown("upgrade_close"));
            Assert.True(Game.Find<UIPanelSkills>().IsVisible);

            Application.LoadLevel("Map1");
            game.Do("wait 0.5");
            // In Map1, MaxSpeed is that km/h value divided by 3.6, giving metres per second: the
            // player's level 3 gives round(98 × 1.7) = 167, about 46.39, and the computer at level
            // 0 gets 162/3.6 = 45.
            Assert.Equal(Mathf.RoundToInt((95 + 3) * 1.7f) / 3.6f, InGameManager.Instance.Player.GetComponent<CarController>().MaxSpeed, 3);
            Assert.Equal(Mathf.RoundToInt(95 * 1.7f) / 3.6f, InGameManager.Instance.Computer.GetComponent<CarController>().MaxSpeed, 3);
        }
    }

    /// <summary>
    /// Turbo is paid in race points, which fall short here, so the warning shows and the level
    /// stays 0; three seconds later the warning text is gone. At 50 $, tapping money opens the shop
    /// over the garage, hiding back until the shop is closed.
    /// </summary>
    [Fact]
    public void TooFewRacePointsWarnsAndTooFewDollarsOpensTheShop()
    {
        using (Game game = ToGarage())
        {
            game.Do("tap turbo", "wait 1", "tap credits");
            Assert.Equal("Not enough race points", game.Text("upgrade_warning"));
            Assert.Equal(0, CarManager.Instance.CurrentCar.AccelerationLevel);
            game.Do("wait 3");
            Assert.Null(game.Text("upgrade_warning"));
            DataManager.Instance.MyDollars = 50;
            game.Do("tap money", "wait 1");
            Assert.True(game.Shown("shop_close"));
            Assert.False(game.Shown("back"));
            game.Do("tap shop_close", "wait 1");
            Assert.True(game.Shown("back"));
        }
    }

    /// <summary>
    /// Nitro costs 2 RP, so 5 becomes 3; once it is owned, its credits button no longer shows.
    /// </summary>
    [Fact]
    public void NitroIsBoughtOnceWithRacePoints()
    {
        using (Game game = ToGarage())
        {
            DataManager.Instance.MyRP = 5;
            game.Do("tap nitro", "wait 1");
            Assert.Equal("2 RP", Commands.Shown("credits").GetComponent<UIButton>().Text);
            game.Do("tap credits", "wait 1");
            Assert.Equal(3, DataManager.Instance.MyRP);
            Assert.True(DataManager.Instance.ReadUpgradesCarByIndex(0).HasNitro);
            Assert.False(game.Shown("credits"));
        }
    }

    /// <summary>
    /// color_0 paints the current bike red before the panel is closed, and the paint stays on bike
    /// 0 after returning to Main while bike 1 keeps white.
    /// </summary>
    [Fact]
    public void PaintShowsAtOnceAndStaysWithTheBike()
    {
        using (Game game = ToGarage())
        {
            game.Do("tap color", "wait 1", "tap color_0");
            Assert.Equal(Color.red, CarManager.Instance.CurrentCar.ColorCar);
            game.Do("tap color_close", "wait 1");
            Assert.False(game.Shown("color_0"));
            game.Do("tap back", "wait 1.5");
            Assert.Equal("Main", Application.loadedLevelName);
            Assert.Equal(Color.red, CarManager.Instance.cars[0].ColorCar);
            Assert.Equal(Color.white, CarManager.Instance.cars[1].ColorCar);
        }
    }

    /// <summary>
    /// Only owned bikes get a list entry, so car_1 is missing. Choosing bike 3 makes it current and
    /// active and brings the upgrade buttons back; after Escape and a new Launch it is still
    /// current and saved as MyCar.
    /// </summary>
    [Fact]
    public void BikeListChoosesAnOwnedBikeKeptAfterARestart()
    {
        using (Game game = new Game())
        {
            DataManager.Instance.SetAvailableCarsByIndex(3, true);
            game.Do("tap garage", "wait 2", "wait 0.5", "tap list", "wait 1");
            Assert.True(game.Shown("car_0") && game.Shown("car_3") && !game.Shown("car_1"));
            game.Do("tap car_3", "wait 1");
            Assert.Equal(3, CarManager.Instance.CurrentCarIndex);
            Assert.True(CarManager.Instance.CurrentCar.Active);
            Assert.True(game.Shown("wheels"));
            game.Do("key Escape", "wait 1.5");
            Assert.Equal("Main", Application.loadedLevelName);

            game.Launch();
            Assert.Equal(3, DataManager.Instance.MyCar.Index);
            Assert.Equal(3, CarManager.Instance.CurrentCarIndex);

            // After the showroom purchase paid in dollars, bike 3 reads as not owned, and the
            // garage falls back to bike 0 as both the current bike and MyCar.
            game.Do("tap showroom", "wait 2", "wait 1.5", "tap buy", "wait 0.5", "tap pay_dollars", "wait 0.5");
            Assert.False(DataManager.Instance.CheckAvailableCarByIndex(3));
            game.Do("tap back", "wait 1.5", "tap garage", "wait 2");
            Assert.Equal(0, CarManager.Instance.CurrentCarIndex);
            Assert.Equal(0, DataManager.Instance.MyCar.Index);
        }
    }
}
