/*
 * Opens the showroom from the main menu and checks browsing, buying and selling bikes against
 * DataManager's wallet and owned bikes. ToShowroom gives each test its own Game, already in the
 * showroom on the first bike, which is owned, so its button offers SELL. Each tap on a pay button
 * in the buy panel either charges or pays and flips whether the shown bike is owned. A payment the
 * wallet cannot cover opens the shop instead.
 */
using GameHost;
using UnityEngine;
using Xunit;

/// <summary>Showroom: browse, buy and sell bikes.</summary>
public class ShowroomTests
{
    static Game ToShowroom()
    {
        Game game = new Game();
        game.Do("tap showroom", "wait 2", "wait 1.5");
        return game;
    }

    [Fact]
    public void BrowseBuyAndSellABike()
    {
        using (Game game = ToShowroom())
        {
            Assert.Equal("Showroom", Application.loadedLevelName);
            Assert.False(game.Shown("skills_left"));
            // The first bike is owned, so its button sells. The next bike is not owned: it offers
            // BUY, and its skills panel starts at 170 km/h.
            Assert.Equal("SELL", Commands.Shown("buy").GetComponent<UIButton>().Text);
            game.Do("tap skills_right", "wait 1.5");
            Assert.Equal(1, CarManager.Instance.CurrentCarIndex);
            Assert.True(game.Shown("skills_left"));
            Assert.Equal("170 km/h", Game.Find<UIPanelSkills>().skills[0].txtValue.Text);
            Assert.Equal("BUY", Commands.Shown("buy").GetComponent<UIButton>().Text);

            DataManager.Instance.MyDollars = 3000;
            game.Do("tap buy", "wait 0.5");
            // Bike 1 costs 2500 $ or 8 RP. Buying it leaves 3000 - 2500 = 500 $, its sale price
            // then reads 1875 $, and selling it back gives 500 + 1875 = 2375 $.
            Assert.Equal("2500 $", Commands.Shown("pay_dollars").GetComponent<UIButton>().Text);
            Assert.Equal("8 RP", Commands.Shown("pay_credits").GetComponent<UIButton>().Text);
            game.Do("tap pay_dollars", "wait 0.5");
            Assert.True(DataManager.Instance.CheckAvailableCarByIndex(1));
            Assert.Equal(500, DataManager.Instance.MyDollars);
            Assert.Equal("1875 $", Commands.Shown("pay_dollars").GetComponent<UIButton>().Text);
            game.Do("tap pay_dollars", "wait 0.5");
            Assert.False(DataManager.Instance.CheckAvailableCarByIndex(1));
            Assert.Equal(2375, DataManager.Instance.MyDollars);
        }
    }

    [Fact]
    public void BuyingWithTooLittleOpensTheShop()
    {
        using (Game game = ToShowroom())
        {
            // Paying 8 RP with none opens the shop over the showroom and hides its controls.
            // Closing the shop brings them back, and the bike stays unbought.
            game.Do("tap skills_right", "wait 1.5", "tap buy", "wait 0.5", "tap pay_credits", "wait 0.5");
            Assert.False(DataManager.Instance.CheckAvailableCarByIndex(1));
            Assert.True(game.Shown("shop_close"));
            Assert.False(game.Shown("skills_left") || game.Shown("buy") || game.Shown("back"));
            game.Do("tap shop_close", "wait 1.5");
            Assert.True(game.Shown("buy") && game.Shown("left"));
        }
    }

    [Fact]
    public void TheLastBikeSellsOnlyWhenTheSaleLiftsTheWalletEnough()
    {
        using (Game game = ToShowroom())
        {
            // With 100 $ and 2 RP, the last bike is not sold and a warning shows for under 5 s.
            // With 300 $, the sale goes through: 300 + 638 = 938 $.
            DataManager.Instance.MyWallet = new DataManager.Currencies(100, 2);
            game.Do("tap buy", "wait 0.5", "tap pay_dollars", "wait 0.5");
            Assert.True(DataManager.Instance.CheckAvailableCarByIndex(0));
            Assert.Equal("You can not sell your last bike", game.Text("warning"));
            game.Do("wait 5");
            Assert.Equal("", game.Text("warning"));
            DataManager.Instance.MyDollars = 300;
            game.Do("tap pay_dollars", "wait 0.5");
            Assert.Equal(938, DataManager.Instance.MyDollars);
            // Buying the bike back costs 938 - 88 = 850 $, and selling it for RP turns 2 RP into
            // 6.
            game.Do("tap pay_dollars", "wait 0.5");
            Assert.True(DataManager.Instance.CheckAvailableCarByIndex(0));
            Assert.Equal(88, DataManager.Instance.MyDollars);
            game.Do("tap pay_credits", "wait 0.5");
            Assert.False(DataManager.Instance.CheckAvailableCarByIndex(0));
            Assert.Equal(6, DataManager.Instance.MyRP);
        }
    }

    [Fact]
    public void BackAndEscapeFadeToMain()
    {
        using (Game game = ToShowroom())
        {
            // Both back and the Escape key lead from the showroom to Main.
            game.Do("tap back", "wait 1.5");
            Assert.Equal("Main", Application.loadedLevelName);
            game.Do("tap showroom", "wait 2", "wait 1.5", "key Escape", "wait 1.5");
            Assert.Equal("Main", Application.loadedLevelName);
        }
    }
}
