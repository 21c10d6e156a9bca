/*
 * Checks the example game by running the player's own text commands through Player.Do and then
 * reading scene objects by name, their positions and sprites, and the game's static fields.
 * Everything lives in statics (Engine, Input and the game's counters), so tests run one at a time
 * and reset that state before each scene load. Time moves only by commands: click, rclick, key and
 * press each run one frame, and "wait S" runs round(S / 0.02) frames, so "wait 1.5" is 75 frames.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes with the player's own commands, frame by frame in the stand-in.
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every test and leaves the
    /// player on scene 0, the menu.
    /// </summary>
    public GameTests()
    {
        // Logged exceptions from scripts go to standard error; dropping them keeps output quiet,
        // and one test swaps in its own writer to read the log.
        Console.SetError(TextWriter.Null);
        Player.Start();
    }

    // What a new run of the game has in its statics, then the menu's Play.
    static void NewGame()
    {
        // Engine.Load clears only its own lists, so these game statics carry over from the
        // previous test and must be set before the scene is built.
        GameManager.haveShop = 0;
        GameManager.isBusy = false;
        Car.stuffCount = 5;
        Restaurant.resNeeds = 0;
        BotMoney.currentMoney = 0;
        // New shop objects replace any that an earlier test raised or changed.
        BuyShop.shop3 = new generalShop(1000, 0, 0, 1, 5);
        BuyShop.shop4 = new generalShop(1000, 0, 0, 1, 5);
        BuyShop.shop5 = new generalShop(1000, 0, 0, 1, 5);
        Player.Start();
        // The button's frame ends by loading scene 2, which wakes its objects; their Start runs in
        // the next frame.
        Play("press Play");
    }

    /// <summary>
    /// A command that fails to parse or names a missing object prints "cannot ..." and does not
    /// throw, so the failure shows up in a later assertion.
    /// </summary>
    static void Play(params string[] commands) => Array.ForEach(commands, Player.Do);
    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// Throws if no object has that name, which also fails the test.
    /// </summary>
    static Vector3 At(string name) => Find(name).transform.position;
    static string SpriteOf(string name) => Find(name).GetComponent<SpriteRenderer>().sprite.name;

    [Fact]
    public void PlayLoadsTheGame()
    {
        Play("press Play");
        // Index 2 is Scenes.Game, the third entry that Player.Start gives Engine.Start.
        Assert.Equal(2, Engine.scene);
        Assert.NotNull(Find("Character"));
    }

    [Fact]
    public void CreditsThenBackspaceBackToTheMenu()
    {
        Play("press Credits");
        Assert.Equal(1, Engine.scene);
        // The key is down for a single frame only, and the credits scene must react within that
        // frame.
        Play("key Backspace");
        Assert.Equal(0, Engine.scene);
    }

    [Fact]
    public void QuitEndsThePlayer()
    {
        Play("press Quit");
        // Player.Main stops reading commands once this flag is set.
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ClickWalksTheCharacterThereTurnedToThatSide()
    {
        NewGame();
        // The click puts the mouse at screen (3, 3), which Player.Point treats as world x 3, z 3.
        Play("click 3 3");
        Assert.Equal(new Vector3(3, 1, 3), At("point(Clone)"));
        Assert.NotNull(Find("walkRight"));
        // Fifty frames are enough for the walk to finish.
        Play("wait 1");
        Assert.Equal(new Vector3(3, 1, 3), At("Character"));
        Assert.NotNull(Find("idleRight"));
        Assert.Null(Find("walkRight"));
        Play("click 1 3");
        Assert.NotNull(Find("walkLeft"));
        Play("wait 1");
        Assert.NotNull(Find("idleLeft"));
    }

    [Fact]
    public void StuffGoesFromTheCarToTheRestaurant()
    {
        NewGame();
        var character = Find("Character").GetComponent<Character>();
        Play("click Car", "wait 1.5");
        Assert.Equal((4, 1), (Car.stuffCount, character.stuffTaken));
        Play("click Restaurant", "wait 2.5");
        Assert.Equal((0, 1), (character.stuffTaken, Restaurant.resNeeds));

        // the car's stock used up: nothing more to take
        NewGame();
        // Empty stock is set after the reset, so the same walk has nothing to pick up.
        Car.stuffCount = 0;
        Play("click Car", "wait 1.5");
        Assert.Equal((0, 0), (Car.stuffCount, Find("Character").GetComponent<Character>().stuffTaken));
    }

    [Fact]
    public void DeliveringEmptyHandedChangesNothing()
    {
        NewGame();
        Play("click Restaurant", "wait 1.5");
        Assert.Equal((0, 0), (Find("Character").GetComponent<Character>().stuffTaken, Restaurant.resNeeds));
    }

    [Fact]
    public void MoneyPaysBillsAndEarnsFromShopsAndWorkers()
    {
        NewGame();
        GameManager.haveShop = 1;
        GameManager.workerCount = 2;
        // Two frames pass. The text equals 10000000 − 30 + 50 + 20, one charge of each amount that
        // the later sum counts.
        Play("wait 0.04");
        Assert.Equal(" MONEY 10000040", Find("money").GetComponent<Text>().text);
        // 2003 more frames, 2005 in all (40.1 s). The sum counts two bills of 30, two shop
        // payments of 50 and nine worker payments of 20.
        Play("wait 40.06");
        Assert.Equal(10000000 - 2 * 30 + 2 * 50 + 9 * 20, GameManager.Money);
    }

    [Fact]
    public void ShopIncomeFollowsTheNumberOfShops()
    {
        foreach (var (shops, income) in new[] { (2, 100), (3, 150) })
        {
            NewGame();
            GameManager.haveShop = shops;
            // A single frame: income goes up by 50 for each extra shop, so 2 shops give 100 and 3
            // give 150.
            Play("wait 0.02");
            Assert.Equal(10000000 - 30 + income, GameManager.Money);
        }
    }

    [Fact]
    public void JobSeekersWaitAtTheWaitPointThenWalkToADesPoint()
    {
        NewGame();
        Play("wait 2.5");
        var waiting = At("bot");
        // Checks that the bot stays at the wait point for 70 frames.
        Play("wait 1.4");
        Assert.Equal(waiting, At("bot"));
        Play("wait 20");
        // Positions are compared exactly, so the bot must stop on a DesPoint rather than near one.
        Assert.Contains(At("bot"), GameObject.FindGameObjectsWithTag("DesPoint").Select(d => d.transform.position));
        Assert.Equal(At("Stop"), At("walker"));
    }

    [Fact]
    public void TouchingABotOffersASalaryAndLeavingHidesIt()
    {
        NewGame();
        Play("click bot", "wait 1.5");
        Assert.NotNull(Find("yes"));
        Assert.NotNull(Find("no"));
        Assert.Contains(Find("salary").GetComponent<Text>().text, new[] { "50$", "100$", "150$", "200$" });
        Play("click 1 3", "wait 1");
        Assert.Null(Find("yes"));
        Assert.Null(Find("no"));
    }

    [Fact]
    public void YesPaysTheSalaryAndSendsTheBotToMyPlace()
    {
        NewGame();
        Play("click bot", "wait 1.5");
        int money = GameManager.Money;
        Play("press yes", "wait 1");
        Assert.Null(Find("bot"));
        Assert.Equal(1, GameManager.workerCount);
        Assert.Equal(money - BotMoney.currentMoney, GameManager.Money);
    }

    [Fact]
    public void HiringIsRefused()
    {
        // no: the bot goes on
        NewGame();
        Play("click bot", "wait 1.5", "press no", "wait 1");
        Assert.True(At("bot").x > 3);

        // too little money: the bot goes on
        NewGame();
        Play("click bot", "wait 1.5");
        // Money is cut after the offer appears, so the refusal comes from the price alone.
        GameManager.Money = 10;
        Play("press yes", "wait 1");
        Assert.Equal((0, 10), (GameManager.workerCount, GameManager.Money));
        Assert.True(At("bot").x > 3);

        // from too far: the notification, for 3 s
        NewGame();
        // The first second lets the bot walk out of reach before the click.
        Play("wait 1", "click bot");
        Assert.NotNull(Find("notification"));
        Assert.Null(Find("stand"));
        Play("wait 3.1");
        Assert.Null(Find("notification"));

        // while holding trash
        NewGame();
        Play("click trash", "click bot");
        Assert.NotNull(Find("notification"));
        Assert.Null(Find("stand"));

        // at shop3's maximum: no stop, and no offer
        NewGame();
        // Here the limit is reached before the click. In the next case it is reached after the
        // click, during the walk, before the offer would show.
        GameManager.workerCount = 5;
        Play("click bot");
        Assert.NotNull(Find("notification"));
        NewGame();
        Play("click bot");
        GameManager.workerCount = 5;
        Play("wait 1.5");
        Assert.Null(Find("yes"));
    }

    [Fact]
    public void RivalsHireTheBotsThatEnterTheirTriggers()
    {
        NewGame();
        Play("wait 3");
        Assert.Null(Find("bot (1)"));
        Assert.Null(Find("bot (2)"));
        Assert.Equal((1, 1), (enemyScript.totalWorker, enemyScript2.totalWorker2));
    }

    [Fact]
    public void ARivalRaisesItsShopOnceItsWorkersEarnedThePrice()
    {
        NewGame();
        // 1250 frames let the rival's workers earn the price before it is clicked.
        Play("wait 25", "click enemy1", "wait 5.5");
        Assert.NotNull(Find("enemy1 notification"));
        Assert.NotNull(Find("duman (2)"));
        Assert.Equal(2, BuyShop.shop4.getShopLevel());
        Play("wait 2");
        Assert.Equal("marketfransa2", SpriteOf("market (2)"));
        Assert.Null(Find("duman (2)"));

        // money enough for two levels: one level an entry
        NewGame();
        // 14000 frames, enough money for more than one level, yet a single entry raises the shop
        // only to level 2.
        Play("wait 280", "click enemy2", "wait 10");
        Assert.Equal((2, "ispicafe2"), (BuyShop.shop5.getShopLevel(), SpriteOf("market (1)")));
    }

    [Fact]
    public void ARivalThatDoesNotHuntRaisesItsShopInstead()
    {
        NewGame();
        Play("wait 16");
        // Moving the bot onto the rival makes the colliders overlap, so Engine.Triggers sends
        // OnTriggerEnter within the next five frames.
        Find("bot").transform.position = At("enemy2");
        Play("wait 0.1");
        Assert.NotNull(Find("enemy2 notification"));
        Assert.Equal(2, BuyShop.shop5.getShopLevel());
        Play("wait 2.5");
        Assert.NotNull(Find("bot"));
        Assert.Equal(1, enemyScript2.totalWorker2);
    }

    [Fact]
    public void ShopPriceAndMaxWorkersFollowTheLevel()
    {
        NewGame();
        foreach (var shop in new[] { BuyShop.shop3, BuyShop.shop4, BuyShop.shop5 })
            foreach (var (level, price, max) in new[] { (2, 1500, 10), (3, 2000, 15), (1, 1000, 5) })
            {
                // One frame passes before reading. Level 1 comes last, so each shop ends as
                // NewGame set it.
                shop.setShopLevel(level);
                Play("wait 0.02");
                Assert.Equal((price, max), (shop.getConstructionPrice(), shop.getMaxWorker()));
            }
    }

    [Fact]
    public void KeysBuyShops()
    {
        NewGame();
        // Five keys, five frames. The expected money takes off one bill of 30, two shops at 500
        // and three at 1000.
        Play("key A", "key S", "key D", "key F", "key G");
        Assert.Equal(5, GameManager.haveShop);
        Assert.Equal(10000000 - 30 - 2 * 500 - 3 * 1000, GameManager.Money);
        Assert.Equal(new[] { "restoingiltere1", "restoingiltere1", "restoingiltere1", "restoing2", "restoingiltere1" },
            new[] { "market", "market (1)", "market (2)", "market (3)", "market (4)" }.Select(SpriteOf));
        Assert.NotNull(Find("duman"));
        Play("key X", "wait 2.1");
        Assert.Equal("restoing3", SpriteOf("market (3)"));
        Assert.Null(Find("duman (3)"));

        // too little money: no shop, no payment
        NewGame();
        GameManager.Money = 400;
        Play("key A", "key S", "key D", "key F", "key G");
        // 400 buys no shop, and 370 is 400 less one bill of 30.
        Assert.Equal((0, 370), (GameManager.haveShop, GameManager.Money));
    }

    [Fact]
    public void ShopButtonRaisesThePlayersShopWhileMoneyAllows()
    {
        NewGame();
        Play("press ShopButton");
        Assert.Equal((3, 10000000 - 2000 - 30), (BuyShop.shop3.getShopLevel(), GameManager.Money));
        Assert.NotNull(Find("duman (4)"));
        Play("wait 2");
        Assert.Equal("restoing3", SpriteOf("market (4)"));

        NewGame();
        // With 1500 the first press reaches level 2 and leaves 470. The second press finds too
        // little money and stays at level 2.
        GameManager.Money = 1500;
        Play("press ShopButton");
        Assert.Equal((2, 470), (BuyShop.shop3.getShopLevel(), GameManager.Money));
        Play("press ShopButton");
        Assert.Equal(2, BuyShop.shop3.getShopLevel());
    }

    [Fact]
    public void SpaceAsksForASceneNotInTheBuildAndTheGameGoesOn()
    {
        NewGame();
        var log = new StringWriter();
        // The constructor resets standard error for the next test.
        Console.SetError(log);
        Play("key Space");
        // Index 3 is past the three-entry build list, so LoadScene only logs it and no load is
        // queued.
        Assert.Contains("Scene with build index: 3 couldn't be loaded", log.ToString());
        Assert.Equal(2, Engine.scene);
        Assert.NotNull(Find("Character"));
    }

    [Fact]
    public void TrashIsHeldThenThrownAwayOrTakenByTheTruck()
    {
        NewGame();
        Play("click trash", "wait 1.5");
        Assert.Equal(At("grabPoint"), At("trash"));
        Assert.True(GameManager.isBusy);
        // A right click runs one frame with Mouse1 down.
        Play("rclick");
        Assert.Null(Find("trash"));
        Assert.False(GameManager.isBusy);

        NewGame();
        Play("click trash", "wait 1.5", "click trashCar", "wait 1");
        Assert.Null(Find("trash"));
    }
}
