/*
 * Checks game components on small scenes built by hand: each test makes GameObjects carrying the
 * component plus the child objects and fields it reads, sets shared GameConstants values, advances
 * the engine with Engine.Step, and asserts on active flags, text and numbers. Where a choice shows
 * only in logging, Output captures the console.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using Xunit;

public class GameTests : SceneTest
{
    /// <summary>
    /// Builds a card whose LockedState child starts inactive, so an active LockedState after a step
    /// can only come from TroopItem.
    /// </summary>
    static TroopItem Card(GameConstants.TroopType type, int troopId, int unlockingRank)
    {
        var card = Make(type + "Card").AddComponent<TroopItem>();
        card.troopInfo = new TroopInfo { Type = type, TroopId = troopId, UnlockingRankId = unlockingRank };
        card.LockedState = Make("LockedState", card.gameObject);
        card.LockedState.SetActive(false);
        return card;
    }

    // Row i holds attack 10i, health 100i, accuracy 50 + i and fire rate i.
    static TroopDetail[] Rows(int count)
    {
        return Enumerable.Range(0, count).Select(i => new TroopDetail { attack = 10 * i, health = 100 * i, accoracy = 50 + i, fire_rate = i }).ToArray();
    }

    [Fact]
    public void TroopCardsTakeTheirRowsPlusBonusesAndLockAboveThePlayersRank()
    {
        // Rank 2 sits among the cards' unlocking ranks 1, 2 and 3, so the test expects only the
        // rank 3 helicopter to lock.
        GameConstants.PLAYER_DATA = new PlayerGameData { RankLevel = 2 };
        var data = Make("TroopsData").AddComponent<TroopsData>();
        // Soldier and tank rows come from separate tables of different lengths; the tuples below
        // give the row each card should read: soldier id 2 row 1, tank id 3 row 2, helicopter id 1
        // row 8.
        data.TroopsDetail = Rows(3);
        data.TroopsDetailTanks = Rows(10);
        var soldier = Card(GameConstants.TroopType.Soldier, 2, 2);
        var tank = Card(GameConstants.TroopType.Tank, 3, 1);
        var helicopter = Card(GameConstants.TroopType.Helicopter, 1, 3);

        Engine.Step(0.1f);

        Assert.False(soldier.LockedState.activeSelf);
        Assert.False(tank.LockedState.activeSelf);
        Assert.True(helicopter.LockedState.activeSelf);
        foreach (var (card, row) in new[] { (soldier, 1), (tank, 2), (helicopter, 8) })
        {
            var info = card.troopInfo;
            // Expected stats are the row plus fixed bonuses; for the soldier's row 1, damage is 10
            // + 2 = 12, max and current health are 100 + 20 = 120, accuracy is 51 + 1 = 52 and
            // fire rate is 1.
            Assert.Equal(new[] { 10f * row + 2f, 100f * row + 20f, 100f * row + 20f, 51f + row, row },
                new[] { info.Damage, info.MaxHealth, info.CurrentHealth, info.FiringAccoracy, info.FireRate });
        }
    }

    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, null)]
    public void TroopCardsStayUnlockedInSandBoxModeOrWithoutPlayerData(bool sandBox, int? rank)
    {
        // The card needs rank 5, so a normal check would lock it; sandbox mode at rank 1, or no
        // player data at all, must leave it unlocked.
        GameConstants.isSandBoxMode = sandBox;
        GameConstants.PLAYER_DATA = rank.HasValue ? new PlayerGameData { RankLevel = rank.Value } : null;
        var card = Card(GameConstants.TroopType.Soldier, 1, 5);

        Engine.Step(0.1f);

        Assert.False(card.LockedState.activeSelf);
    }

    /// <summary>
    /// Both ad objects start as inactive children of the handler, so any ad seen shown was turned
    /// on by the handler.
    /// </summary>
    static NORRELIATapdaqHandler AdHandler()
    {
        var handler = Make("Ads").AddComponent<NORRELIATapdaqHandler>();
        handler.mainMenuCPObject = Make("MainMenuAd", handler.gameObject);
        handler.mainMenuImage = handler.mainMenuCPObject.AddComponent<Image>();
        handler.levelEndCPObject = Make("LevelEndAd", handler.gameObject);
        handler.levelEndImage = handler.levelEndCPObject.AddComponent<Image>();
        handler.mainMenuCPObject.SetActive(false);
        handler.levelEndCPObject.SetActive(false);
        return handler;
    }

    [Fact]
    public void MainMenuAdShowsAtStartAndStaysHiddenOnceClosed()
    {
        var handler = AdHandler();

        Engine.Step(0.1f);
        Assert.True(handler.mainMenuCPObject.activeSelf);

        handler.CloseMenuAd();
        handler.ShowOverAllMainMenu();
        Assert.False(handler.mainMenuCPObject.activeSelf);
    }

    [Theory]
    [InlineData(3, "06,12,18,24,30", "Show Category LevelEnd")]
    [InlineData(3, "03,30", "Show Category LevelEnd")]
    [InlineData(30, "06,12,18,24,30", "Show Overall LevelEnd")]
    [InlineData(5, "06,12,18,24,30", null)]
    public void LevelEndAdIsPickedFromTheLevelLists(int level, string overallAtLevel, string shown)
    {
        // Logging is on because the chosen ad category is read from the console output.
        GameConstants.IsLogsEnabled = true;
        var handler = AdHandler();
        // Level 30, which is in the list, expects the overall ad; level 3 expects the category ad
        // even with 03 listed; level 5 expects no ad.
        handler.overallAtLevel = overallAtLevel;
        Engine.Step(0.1f);

        var output = Output(() =>
        {
            handler.RequestLevelEndAd(level);
            handler.ShowLevelEndAd();
        });

        Assert.Equal(shown != null, handler.levelEndCPObject.activeSelf);
        // When no ad is expected, the output must lack any "Show " line at all, not just one
        // category.
        Assert.Equal(shown != null, output.Contains(shown ?? "Show "));
    }

    [Theory]
    [InlineData(ShowResult.Finished, 1500)]
    [InlineData(ShowResult.Skipped, 500)]
    public void RewardedVideoPaysItsCoinsOnlyWhenFinished(ShowResult result, int coins)
    {
        // Coins start at 500, so a finished video should end at 1500 and a skipped one should
        // leave 500.
        GameConstants.PLAYER_DATA = new PlayerGameData { Coins = 500 };
        var panel = Make("VideoPanel").AddComponent<RewardedVideoUIController>();
        panel.RewardedVideoTitleText = Make("Title").AddComponent<Text>();
        panel.ShowAdButtonText = Make("Button").AddComponent<Text>();
        var controller = Make("RewardedVideo").AddComponent<RewardedVideoController>();
        var store = Make("Store").AddComponent<InAppUIManager>();
        store.CoinsText = Make("Coins").AddComponent<Text>();
        var gameplay = Make("Gameplay").AddComponent<GameplayUIManager>();
        gameplay.CongratulationsPanel = Make("Congratulations");
        gameplay.CongratulationsPanel.SetActive(false);

        // The panel first reports the video unavailable and offers the reward only after a second
        // step, so the title is read after each step.
        Engine.Step(0.1f);
        Assert.Equal("VIDEO AD NOT AVAILABLE", panel.RewardedVideoTitleText.text);
        Engine.Step(0.1f);
        Assert.Equal("WATCH VIDEO TO GET", panel.RewardedVideoTitleText.text);
        Assert.Equal("2000 COINS", panel.ShowAdButtonText.text);

        var finished = false;
        controller.SetAction(() => finished = true);
        // nextResult picks what the next shown ad reports; SceneTest resets it to Finished after
        // each test.
        Advertisement.nextResult = result;
        panel.OnShowRewardedAdPressed();

        var paid = result == ShowResult.Finished;
        Assert.Equal(coins, GameConstants.PLAYER_DATA.Coins);
        Assert.Equal(paid ? "1500" : null, store.CoinsText.text);
        Assert.Equal(paid, gameplay.CongratulationsPanel.activeSelf);
        Assert.Equal(paid, finished);
    }

    [Theory]
    [InlineData("Player", true)]
    [InlineData("Enemy", false)]
    public void RestarterReloadsTheSceneForThePlayerOnly(string tag, bool reloads)
    {
        SceneManager.LoadScene("Level1");
        var restarter = Make("RestartZone").AddComponent<Restarter>();
        var other = Make("Other");
        other.tag = tag;
        var collider = other.AddComponent<Collider2D>();

        // OnTriggerEnter2D is not public, so it is called through reflection with the tagged
        // object's collider.
        var output = Output(() => typeof(Restarter).GetMethod("OnTriggerEnter2D", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(restarter, new object[] { collider }));

        Assert.Equal(reloads, output.Contains("Loaded scene Level1"));
    }
}
