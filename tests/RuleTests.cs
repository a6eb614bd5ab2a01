// The rules the jobs rest on, grouped by the script that holds them, one case a path.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// Each case inherits Play's fresh engine, temporary save folder and fixed seed, and tests run one
/// at a time because they share static engine state.
/// </summary>
public class RuleTests : Play
{
    [Fact]
    public void LoadSetReadsBackWhatGameOverSavedAndWithNoFilesTurnsMusicAndSoundOn()
    {
        // Flags such as b7 and s2 are saved as booleans, while skinNumer and the sum fields keep
        // their integers, so 2, 3 and 5 must read back unchanged.
        Save(40, 12, ("b7", 1), ("skinNumer", 2), ("s2", 1), ("sumBat", 3), ("sumTeleport", 5));
        StartRun();
        // Letting the dirka, banan and zabor tags through makes the hero hit an obstacle, and the
        // game over that follows writes the save files.
        PlayToGameOver("dirka", "banan", "zabor");
        var (coins, best) = (HeroSc.coinsSumm, VRS.bM);
        Assert.True(coins > 40 && best > 12);

        // Resetting the engine, clearing the static playerTransform and nulling game makes
        // StartRun build a new Session that can only learn state from the files in saves.
        EngineLoop.Reset();
        VRS_C.playerTransform = null;
        game = null;
        StartRun();
        Assert.Equal((coins, best), (HeroSc.coinsSumm, HeroSc.bestMetr));
        Assert.Equal((true, 2, true, 3, 5), (VRS.b7, VRS.skinNumer, VRS.s2, VRS.sumBat, VRS.sumTeleport));

        VRS.MusicEnam = VRS.SingleEnam = false;
        // With SET.ttt gone, resetGame loads settings from no file, and music and sound must both
        // come back on.
        File.Delete(Path.Combine(saves, "SET.ttt"));
        game.Send("buttons", "resetGame");
        Assert.True(VRS.MusicEnam && VRS.SingleEnam);
    }

    [Theory]
    [InlineData("hole", "dirka")]
    [InlineData("banana", "banan")]
    [InlineData("fence", "zabor")]
    public void ColaydingLetsAnObstaclePassDuringGasAndEndsTheRunWithoutIt(string obstacle, string tag)
    {
        // Owning b5 allows gas, the 0.5-second interval sends it soon, a gas time of 1000 keeps it
        // on, and the huge timeShot keeps the cop from firing.
        Save(0, 0, ("b5", 1));
        StartRun();
        var hero = HeroSc;
        hero.timeActiveGaz = 1000;
        Enemies.randomTimeOGNETUH = 0.5f;
        Get<CopPulya>("cop").timeShot = 1e6f;
        Assert.True(PlayUntil(() => hero.gazSC, 300));
        var target = GameObject.Find(obstacle).transform;
        // The obstacle's own tag is not jumped, so the hero must run through it while gas is
        // active.
        Assert.True(PlayUntil(() => Moving(obstacle) && target.position.x < Hero.transform.position.x - 1, 6000, tag));
        Assert.False(hero.gameOver);

        // Setting GazTekTime to timeActiveGaz ends the gas, and the large interval keeps new gas
        // from arriving.
        hero.GazTekTime = hero.timeActiveGaz;
        Enemies.randomTimeOGNETUH = 1e6f;
        game.Wait(2);
        Assert.True(PlayUntil(() => hero.gameOver, 6000, tag));
        // The run must end with the obstacle within one unit of the hero, tying the game over to
        // that collision.
        Assert.InRange(target.position.x - Hero.transform.position.x, -1, 1);
    }

    [Fact]
    public void HeroSpeedRisesInBandsFromOnePointOneToOnePointSix()
    {
        StartRun();
        // Each pair is a game time and the timeScale expected one frame later, with selfSpeed
        // always 0.3 above that scale.
        var bands = new (float time, float scale)[] { (4, 1.1f), (12, 1.15f), (19, 1.2f), (27, 1.25f), (35, 1.3f), (43, 1.35f), (51, 1.45f), (60, 1.5f), (80, 1.6f) };
        foreach (var (time, scale) in bands)
        {
            HeroSc.timeGame = time;
            game.Wait(1);
            Assert.Equal(scale, Time.timeScale);
            Assert.Equal(scale + 0.3f, HeroSc.selfSpeed);
        }
        // After timeGame is set to 80 it reads 74 one frame later.
        Assert.Equal(74, HeroSc.timeGame);
    }

    [Fact]
    public void HeroMagnetGasAndArmourEndAfterTheirTime()
    {
        Save(0, 0, ("b0", 1), ("b2", 1), ("b5", 1));
        StartRun();
        var hero = HeroSc;
        hero.timeActive = hero.timeActiveGaz = hero.timeActiveBronik = 2;
        var enemies = Enemies;
        enemies.randomTimeEnemy = 1000;
        // The intervals become 1, 0.5 and 1.5 seconds for magnet, gas and armour, so the three
        // arrive apart, while the interval of 1000 keeps enemies away.
        enemies.randomTimeMagnit = enemies.randomTimeOGNETUH = enemies.randomTimeBronik = 0.5f;
        enemies.randomTimeMagnit += 0.5f;
        enemies.randomTimeBronik += 1;
        Assert.True(PlayUntil(() => hero.magnitSC && hero.gazSC && hero.bronik, 600));
        // Ten more frames let the gas smoke appear before it is checked.
        game.Wait(10);
        Assert.True(GameObject.Find("smoke").activeSelf);
        Assert.True(PlayUntil(() => !hero.magnitSC && !hero.gazSC && !hero.bronik, 200));
        game.Wait(1);
        // After expiry the magnet animator flag and armour sprite are off and koefSpeed is back to
        // 1.
        Assert.Equal((false, false, 1f), (Get<Animator>("hero").GetBool("magnit"), Get<SpriteRenderer>("bronik").enabled, hero.koefSpeed));
        Assert.False(GameObject.Find("hero").transform.FindChild("smoke").gameObject.activeSelf);
    }

    [Fact]
    public void EnemysScSendsNoBonusAndNoZombieThatIsNotOwned()
    {
        StartRun();
        var enemies = Enemies;
        // Every interval is tiny and timeGame is 40, yet nothing was saved as owned, so none of
        // these may move within 300 frames.
        enemies.randomTimeEnemy = 0;
        enemies.timIntervalENEMYmin = enemies.timIntervalENEMYmax = 0.3f;
        enemies.randomTimeBat = enemies.randomTimeBronik = enemies.randomTimeMagnit = enemies.randomTimeOGNETUH = 0.1f;
        enemies.randomTimeTimer = enemies.randomTimeTeleport = enemies.randomTimeZombie = 0.1f;
        HeroSc.timeGame = 40;
        var sent = new[] { "bat", "magnetP", "gasP", "armourP", "timerP", "teleportP", "zombie1" };
        Assert.False(PlayUntil(() => sent.Any(Moving), 300));
        // The unowned timer and zombie get their intervals pushed above one second instead of
        // being sent.
        Assert.True(enemies.randomTimeZombie > 1 && enemies.randomTimeTimer > 1);
    }

    [Fact]
    public void ShopReportsAllBonusesOnTheEighthAndAllSkinsOnTheSixth()
    {
        // b0 to b6 and s0 to s4 are owned, with sums 7 and 5, so bonus7 is the eighth bonus and
        // skin5 the sixth skin.
        var owned = Enumerable.Range(0, 7).Select(i => ("b" + i, 1)).Concat(Enumerable.Range(0, 5).Select(i => ("s" + i, 1)));
        Save(5000, 0, owned.Append(("sumBonus", 7)).Append(("sumSkins", 5)).ToArray());
        StartRun();
        PlayToGameOver("dirka", "banan", "zabor");
        var games = (GooglePlayGames.PlayGamesPlatform)Social.Active;
        game.Click("BatShop");
        game.Click("bonus7");
        game.Wait(70);
        game.Click("butBay");
        // The eighth bonus must report the all-bonuses achievement at 100 without reporting all
        // skins.
        Assert.Equal(100, games.achievements["ACHIEVEMENT_ALL_BONUSES_ID_PLACEHOLDER"]);
        Assert.False(games.achievements.ContainsKey("ACHIEVEMENT_ALL_SKINS_ID_PLACEHOLDER"));
        game.Wait(70);
        game.Click("butSkins");
        game.Click("skin5");
        game.Wait(70);
        game.Click("butBay");
        Assert.Equal(100, games.achievements["ACHIEVEMENT_ALL_SKINS_ID_PLACEHOLDER"]);
    }

    [Fact]
    public void MenuShareAddsTenCoinsAtMostOnceInTwoSeconds()
    {
        StartRun();
        PlayToGameOver("dirka", "banan", "zabor");
        int coins = HeroSc.coinsSumm;
        // Right after game over a share adds nothing; after 120 frames three clicks within 60
        // frames add 10 once, and one 70 frames later adds 10 more.
        game.Click("SHARE");
        Assert.Equal(coins, HeroSc.coinsSumm);
        game.Wait(120);
        game.Click("SHARE");
        game.Click("SHARE");
        game.Wait(60);
        game.Click("SHARE");
        Assert.Equal(coins + 10, HeroSc.coinsSumm);
        game.Wait(70);
        game.Click("SHARE");
        Assert.Equal(coins + 20, HeroSc.coinsSumm);
    }

    [Fact]
    public void PurchaserApprovedRemovesTheAdsSoNoDeathShowsOne()
    {
        // Launch stops at the menu so Options and MAGAZ are reached before any run.
        Launch();
        game.Wait(280);
        game.Click("Options");
        // The approved purchase completes on the MAGAZ click and sets REKLAMA.moe.
        UnityPurchasing.ApproveNextPurchase();
        game.Click("MAGAZ");
        Assert.True(Get<REKLAMA>("VRS").moe);
        game.Wait(130);
        game.Click("CLOSED");
        game.Wait(130);
        StartRun();
        for (int death = 1; death <= 3; death++)
        {
            PlayToGameOver("banan", "zabor", "pulya");
            game.Wait(60);
            game.Click("BatReplay");
            game.Tap();
        }
        // With ads removed the per-session death count stays 0 and the captured console log holds
        // no interstitial line.
        Assert.Equal(0, VRS.numberDeadForSeans);
        Assert.DoesNotContain("[ads] InterstitialAd shown", log.ToString());
    }
}
