// One short test a job of ../shared/JOBS.md, each played through the start's scenes.
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the scenes through helpers it inherits from Play (Launch, StartRun, game, Save,
/// Read, Get, All, PlayUntil, PlayToGameOver). It then checks the game's static fields, objects
/// found by name, the save files and the text written to log.
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void StartScreenSignsInThenStartAndOptionsWorkAfterTheDebounce()
    {
        // The first Wait(60) ends with nothing drawn, yet sign-in has already succeeded and
        // Menu.connectA is set; StartButBCK is drawn only after 70 more.
        Launch();
        game.Wait(60);
        Assert.Empty(game.Textures);
        Assert.True(Social.localUser.authenticated);
        Assert.True(Menu.connectA);
        game.Wait(70);
        Assert.Contains("StartButBCK", game.Textures);
        // Clicked at this point, neither the start button nor Options has any effect: the level
        // stays 0 and TextureBACK is not drawn.
        game.Click("StartButBCK");
        game.Click("Options");
        Assert.Equal(0, EngineLoop.loadedLevel);
        Assert.DoesNotContain("TextureBACK", game.Textures);

        // After Wait(150) the same Options click opens the panel, which CLOSED shuts again.
        game.Wait(150);
        game.Click("Options");
        Assert.Contains("TextureBACK", game.Textures);
        game.Wait(130);
        game.Click("CLOSED");
        game.Wait(130);
        // The start button is now clicked as StartBut rather than StartButBCK, and the load of
        // scene 1 already shows in EngineLoop.loadedLevel when the click returns.
        game.Click("StartBut");
        Assert.Equal(1, EngineLoop.loadedLevel);
    }

    [Fact]
    public void OptionsToggleMusicAndSoundTryTheStoreAndCloseWithASave()
    {
        Launch();
        // Options opens after Wait(280); MUSA plays until ONNM turns music off, and OFFM2 is drawn
        // after that.
        game.Wait(280);
        game.Click("Options");
        game.Wait(130);
        Assert.True(Menu.MUSA.isPlaying);
        game.Click("ONNM");
        Assert.False(Menu.MUSA.isPlaying);
        Assert.Contains("OFFM2", game.Textures);
        game.Click("ONNZ");
        // ONNZ clears VRS.SingleEnam, and MAGAZ tries a purchase that fails and leaves REKLAMA.moe
        // false.
        Assert.False(VRS.SingleEnam);
        game.Click("MAGAZ");
        Assert.Contains("OnPurchaseFailed", log.ToString());
        Assert.False(Get<REKLAMA>("VRS").moe);
        game.Click("CLOSED");
        game.Wait(1);
        Assert.DoesNotContain("TextureBACK", game.Textures);
        // SET.ttt has four values, read by index here and in the tests below: two flags (the
        // second is read into VRS.SingleEnam), then the coins and the best distance. With both
        // switched off and nothing earned, it reads False, False, 0, 0.
        Assert.Equal(new[] { "False", "False", "0", "0" }, Read("SET.ttt"));
        // With the options closed, a click on OFFM2 must not bring music back: MUSA stays silent
        // and VRS.MusicEnam stays false.
        game.Click("OFFM2");
        Assert.False(Menu.MUSA.isPlaying || VRS.MusicEnam);
    }

    [Fact]
    public void SavedSettingsAndProgressAreReadAtSceneStartAndWrittenOnGameOver()
    {
        // Save writes 120 coins and a 33.5 best with the named pairs. They come back as the bought
        // flag of listBonuses[2], the hero_skin3 controller, and in SHS.ttt as True at index 2, 3
        // at index 8 and the cat count at index 17.
        Save(120, 33.5f, ("b2", 1), ("skinNumer", 3), ("s3", 1), ("sumCat", 4));
        // SET.ttt is written directly after Save, with the second flag False so that
        // VRS.SingleEnam starts off.
        File.WriteAllText(Path.Combine(saves, "SET.ttt"), "True\nFalse\n120\n33.5");
        StartRun();
        Assert.False(VRS.SingleEnam);
        Assert.Equal((120, 33.5f), (HeroSc.coinsSumm, HeroSc.bestMetr));
        Assert.True(Get<shopMenu>("Main Camera").listBonuses[2].setMy);
        Assert.Equal("hero_skin3", Get<Animator>("hero").runtimeAnimatorController.name);

        PlayToGameOver("dirka", "banan", "zabor");
        var set = Read("SET.ttt");
        // After game over the flags are written back unchanged and the third value holds the
        // current coins. The fourth stays 33.5, which holds only while this run is shorter than
        // that best.
        Assert.Equal(new[] { "True", "False", HeroSc.coinsSumm.ToString() }, set.Take(3));
        Assert.Equal(33.5f, float.Parse(set[3]));
        var shs = Read("SHS.ttt");
        Assert.Equal(("True", "3", VRS.sumCat.ToString()), (shs[2], shs[8], shs[17]));
        // The cat count has grown during the run from the saved 4.
        Assert.True(VRS.sumCat > 4);
    }

    [Fact]
    public void TheFirstTapStartsTheRunThatScrollsSpeedsUpAndShowsTheHud()
    {
        // StartRun already leaves HeroSc.moveGo set. One Wait(1) later the start sign is hidden
        // and plays its go clip, the cop's CopGO is set and the time scale is 1.1.
        StartRun();
        var sign = GameObject.Find("startSign");
        var road = GameObject.Find("road").transform;
        float roadX = road.position.x;
        Assert.True(HeroSc.moveGo);
        game.Wait(1);
        Assert.False(sign.GetComponent<SpriteRenderer>().enabled);
        Assert.True(Get<Animator>("cop").GetBool("CopGO"));
        Assert.Equal("go", sign.GetComponent<AudioSource>().clip.name);
        Assert.True(sign.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1.1f, Time.timeScale);

        // The first speed-up comes within 600 waits and takes the scale from 1.1 to exactly 1.15,
        // while the road has moved.
        Assert.True(PlayUntil(() => Time.timeScale > 1.1f, 600));
        Assert.Equal(1.15f, Time.timeScale);
        Assert.NotEqual(roadX, road.position.x);
        var house = Get<randomObject>("house1");
        Assert.Equal(house.listSPR[house.numberSP], Get<SpriteRenderer>("house1").sprite);
        // lamp1 is shown exactly when the chosen house sprite is dom_01.
        Assert.Equal(house.houseName == "dom_01", Get<SpriteRenderer>("lamp1").enabled);
        // The first HUD labels are the coins, the metres rounded to a whole number by the "0"
        // format (12.6 gives 13) and M; the last label is a frame-time line such as 16.7 ms (60
        // fps).
        Assert.Equal(new[] { HeroSc.coinsSumm.ToString(), HeroSc.metres.ToString("0"), "M" }, game.Labels.Take(3));
        Assert.True(HeroSc.metres > 10);
        Assert.Matches(@"^\d+\.\d ms \(\d+ fps\)$", game.Labels.Last());
    }

    [Fact]
    public void ATapJumpsAndASecondTapInTheAirRisesYdoubAboveIt()
    {
        // A tap on the ground sets the pilHero animator's pilka and puts the object at the hero's
        // x, compared after rounding to one decimal. Thirty waits later pilka is off and the
        // object sits at x = -20.
        StartRun();
        game.Wait(10);
        float ground = Hero.transform.position.y;
        game.Tap();
        var pil = GameObject.FindWithTag("pilHero");
        Assert.True(pil.GetComponent<Animator>().GetBool("pilka"));
        Assert.Equal(Hero.transform.position.x, pil.transform.position.x, 1);
        game.Wait(30);
        Assert.Equal((false, -20f), (pil.GetComponent<Animator>().GetBool("pilka"), pil.transform.position.x));
        // HeroSc.pikUP marks the jump, and the hero is now more than 1 above the ground.
        Assert.True(HeroSc.pikUP);
        Assert.True(Hero.transform.position.y > ground + 1);
        float tapped = Hero.transform.position.y;
        // A second tap in the air leaves pilHero at the hero's z. The peak after it must lie
        // within 0.1 of the tap height plus HeroSc.Ydoub (tapped 2.0 and Ydoub 3 give 4.9 to 5.1),
        // and the hero must land back at the ground height to two decimals.
        game.Tap();
        Assert.Equal(Hero.transform.position.z, pil.transform.position.z);
        float top = tapped;
        Assert.True(PlayUntil(() => { top = System.Math.Max(top, Hero.transform.position.y); return !HeroSc.pikUP; }, 200, "dirka", "banan", "zabor"));
        Assert.InRange(top, tapped + HeroSc.Ydoub - 0.1f, tapped + HeroSc.Ydoub + 0.1f);
        Assert.Equal(ground, Hero.transform.position.y, 2);
    }

    [Fact]
    public void ObstaclesComeTheCopHopsThemCarsAndOwnedZombiesComeAndAHitEndsTheRun()
    {
        // Only bonus b3 is owned. The cop's height is measured against the hero's starting height:
        // it must rise by more than 0.5 with CopUP set, come down within 120 waits, then not rise
        // again in the next 10, so there is one hop per obstacle.
        Save(0, 0, ("b3", 1));
        StartRun();
        float copY = Hero.transform.position.y;
        var cop = GameObject.Find("cop").transform;
        Assert.True(PlayUntil(() => cop.position.y > copY + 0.5f, 3000));
        Assert.True(Get<Animator>("cop").GetBool("CopUP"));
        Assert.True(PlayUntil(() => cop.position.y < copY + 0.01f, 120));
        Assert.False(PlayUntil(() => cop.position.y > copY + 0.01f, 10), "one hop an obstacle");
        // Within 3000 waits the zombie shadow must be seen enabled in a frame where zombie1 moves,
        // and a car must be moving, all without game over.
        var shadow = Get<SpriteRenderer>("zombieShadow");
        bool shadowShown = false;
        Assert.True(PlayUntil(() =>
        {
            shadowShown |= Moving("zombie1") && shadow.enabled;
            return (Moving("car1") || Moving("car2")) && shadowShown;
        }, 3000));
        Assert.False(HeroSc.gameOver);

        PlayToGameOver("dirka", "banan", "zabor");
        // After game over, exactly one of the three obstacles (hole, banana, fence) has its hit
        // flag set.
        var hit = new[] { ("hole", "dirkDead"), ("banana", "EventColl"), ("fence", "zaborEve") }
            .Where(o => Get<Animator>(o.Item1).GetBool(o.Item2)).ToList();
        Assert.Single(hit);
        Assert.Contains("BatReplay", game.Textures);
    }

    [Fact]
    public void EachCoinOfARowTouchedCountsOnceWithItsSound()
    {
        StartRun();
        Enemies.randomTimeEnemy = 1000;
        Assert.True(PlayUntil(() => All("coin(Clone)").Any(), 1000));
        var row = All("coin(Clone)");
        // Coins below y 0.75 are counted once per distinct x, so low coins at x 4, 4 and 5 give 2.
        // The coin total must rise by exactly that once every coin of the row is destroyed.
        int touched = row.Where(c => c.transform.position.y < 0.75f).Select(c => c.transform.position.x).Distinct().Count();
        int before = HeroSc.coinsSumm;
        bool heard = false;
        Assert.True(PlayUntil(() =>
        {
            // A coin counts as heard if its AudioSource plays in any frame before it is gone; a
            // destroyed coin is false through the engine object's bool operator.
            heard |= row.Any(c => c && c.GetComponent<AudioSource>().isPlaying);
            return row.All(c => !c);
        }, 600));
        Assert.Equal(before + touched, HeroSc.coinsSumm);
        Assert.True(heard);
    }

    [Fact]
    public void OwnedPowerUpsArmourBatMagnetGasTimerAndTeleportEachDoTheirPart()
    {
        // All eight bonuses, b0 to b7, are owned. The other spawn timers are pushed to 1000, and
        // the power-ups are set three apart, from 0.5 (armour) to 12.5 (gas), in the order the
        // checks below expect them.
        Save(0, 0, Enumerable.Range(0, 8).Select(i => ("b" + i, 1)).ToArray());
        StartRun();
        var enemies = Enemies;
        enemies.randomTimeEnemy = enemies.randomTimeZombie = enemies.randomTimeCar = 1000;
        enemies.randomTimeBronik = 0.5f;
        enemies.randomTimeBat = 3.5f;
        enemies.randomTimeMagnit = 6.5f;
        enemies.randomTimeTeleport = 9.5f;
        enemies.randomTimeOGNETUH = 12.5f;
        var hero = HeroSc;

        Assert.True(PlayUntil(() => hero.bronik, 300));
        Assert.True(Get<SpriteRenderer>("bronik").enabled);
        // tekTime is set to 10 before a bullet is waited for. The bullet must end with its sprite
        // hidden and no game over while the armour is on; timeShot is then set to 1000.
        Get<CopPulya>("cop").tekTime = 10;
        Assert.True(PlayUntil(() => GameObject.Find("pulya(Clone)") is GameObject b && !b.GetComponent<SpriteRenderer>().enabled, 200, "pulya"));
        Assert.False(hero.gameOver);
        Get<CopPulya>("cop").timeShot = 1000;

        // The bat's part is checked only as four bagCoin clones existing at once.
        Assert.True(PlayUntil(() => All("bagCoin(Clone)").Count() == 4, 400));

        Assert.True(PlayUntil(() => hero.magnitSC, 300));
        Assert.True(PlayUntil(() => All("coin(Clone)").Any(c => Vector3.Distance(c.transform.position, Hero.transform.position) < 4), 900));
        var coin = All("coin(Clone)").First(c => Vector3.Distance(c.transform.position, Hero.transform.position) < 4).transform;
        // The magnet must close the gap by more than 0.4 per wait over 3 waits, unless the coin is
        // already destroyed: a coin 3.5 away must then be under 2.3.
        float gap = Vector3.Distance(coin.position, Hero.transform.position);
        game.Wait(3);
        Assert.True(!coin || Vector3.Distance(coin.position, Hero.transform.position) < gap - 0.4f * 3, "the magnet pulls the coin in");

        var house = Get<SpriteRenderer>("house1");
        // When wester is set, the flash shows, the house sprite becomes a _west one and zabor2BCK
        // takes hero.westFOMBCK.
        Assert.True(PlayUntil(() => hero.wester, 300));
        game.Wait(1);
        Assert.True(Get<SpriteRenderer>("flash").enabled);
        Assert.EndsWith("_west", house.sprite.name);
        Assert.Equal(hero.westFOMBCK, Get<SpriteRenderer>("zabor2BCK").sprite);

        // During gas the speed factor is 1.7 after 60 waits and the cop is left of -7.5. Once gas
        // ends, the extinguisher is right of -3 and below the hero, then reaches LeftBorder's x
        // exactly within 120 waits.
        Assert.True(PlayUntil(() => hero.gazSC, 300));
        game.Wait(60);
        Assert.Equal(1.7f, hero.koefSpeed);
        Assert.True(GameObject.Find("cop").transform.position.x < -7.5f);
        var extinguisher = GameObject.Find("gaz_downP").transform;
        Assert.True(PlayUntil(() => !hero.gazSC, 900));
        game.Wait(1);
        Assert.True(extinguisher.position.x > -3 && extinguisher.position.y < Hero.transform.position.y);
        Assert.True(PlayUntil(() => extinguisher.position.x == GameObject.Find("LeftBorder").transform.position.x, 120));

        // With timeGame at 40 and a timer due at 0.5, timeGame must drop below 30, and the time
        // scale is then 1.25.
        hero.timeGame = 40;
        enemies.randomTimeTimer = 0.5f;
        Assert.True(PlayUntil(() => hero.timeGame < 30, 300));
        game.Wait(1);
        Assert.Equal(1.25f, Time.timeScale);
    }

    [Fact]
    public void TheCopShootsEveryFewSecondsAndABulletKillsWithoutArmour()
    {
        // With randomTimeEnemy at 1000, a bullet appears within 4000 waits and timeShot is then
        // between 0.4 and 0.9. The bullet is gone within 300 waits without ending the run.
        StartRun();
        Enemies.randomTimeEnemy = 1000;
        Assert.True(PlayUntil(() => GameObject.Find("pulya(Clone)"), 4000));
        Assert.InRange(Get<CopPulya>("cop").timeShot, 0.4f, 0.9f);
        Assert.True(PlayUntil(() => !GameObject.Find("pulya(Clone)"), 300));
        Assert.False(HeroSc.gameOver);

        // A run ended through pulya alone sets the hero's dead_ flag, and neither the banana's nor
        // the fence's hit flag.
        PlayToGameOver("pulya");
        Assert.True(Get<Animator>("hero").GetBool("dead_"));
        Assert.False(Get<Animator>("banana").GetBool("EventColl") || Get<Animator>("fence").GetBool("zaborEve"));
    }

    [Fact]
    public void GameOverSavesAndOffersShareShopReplayLeaderboardAchievementsAndOptions()
    {
        StartRun();
        PlayToGameOver("dirka", "banan", "zabor");
        Assert.False(HeroSc.moveGo);
        // Assert.Subset takes the superset first, so all seven buttons must be among the drawn
        // textures.
        Assert.Subset(game.Textures.ToHashSet(), new[] { "BatShop", "BatReplay", "BEST", "ButLider", "ButKubok", "ButOptions", "SHARE" }.ToHashSet());
        int coins = HeroSc.coinsSumm;
        string run = HeroSc.metres.ToString("0") + "M";
        // The labels read the coins, then this run in metres with M twice, the second being the
        // best; the third save value holds the same coins.
        Assert.Equal(new[] { coins.ToString(), run, run }, game.Labels.Take(3));
        Assert.Equal(coins.ToString(), Read("SET.ttt")[2]);
        // SET.ttt is deleted and must not return over the next 120 waits, so the game-over save is
        // written only once.
        File.Delete(Path.Combine(saves, "SET.ttt"));

        game.Wait(120);
        Assert.False(File.Exists(Path.Combine(saves, "SET.ttt")));
        game.Click("SHARE");
        Assert.Equal(coins + 10, HeroSc.coinsSumm);
        Assert.Contains("[android] com.kaypee.oshook.Bridge.shareIntent(I ran " + run, log.ToString());
        game.Click("ButLider");
        Assert.Contains("[games] leaderboard", log.ToString());
        game.Wait(120);
        game.Click("ButKubok");
        Assert.Contains("[games] achievements", log.ToString());
        game.Click("ButOptions");
        Assert.Contains("TextureBACK", game.Textures);
        game.Wait(120);
        game.Click("CLOSED");
        game.Click("BatShop");
        Assert.Contains("butBonus", game.Textures);
        game.Click("butExit");
        game.Wait(60);
        // After the shop and its exit, Replay keeps the coins with the share bonus, clears moveGo
        // and Menu.restart, and resets the metres to 0.
        game.Click("BatReplay");
        game.Wait(1);
        Assert.Equal((coins + 10, false, false), (HeroSc.coinsSumm, HeroSc.moveGo, Menu.restart));
        Assert.Equal(0, HeroSc.metres);
    }

    [Fact]
    public void PauseStopsTheRunAndPlayResumesIt()
    {
        StartRun();
        game.Wait(100);
        // Pause sets the time scale to 0 and freezes the metres over 100 waits; ButPausePlay lets
        // both move again.
        game.Click("ButPause");
        float metres = HeroSc.metres;
        game.Wait(100);
        Assert.Equal((false, 0f, metres), (HeroSc.moveGo, Time.timeScale, HeroSc.metres));
        Assert.Contains("ButPausePlay", game.Textures);
        game.Click("ButPausePlay");
        game.Wait(100);
        Assert.True(HeroSc.moveGo);
        Assert.True(HeroSc.metres > metres);
    }

    [Fact]
    public void TheShopSellsThroughTheConfirmDialogAndEquipsAnOwnedSkin()
    {
        // Save gives 300 coins. bonus0 costs 100 and skin1 costs 200, so the balance falls to
        // coins - 100 and then coins - 300 (320 coins after game over give 220, then 20).
        Save(300);
        StartRun();
        PlayToGameOver("dirka", "banan", "zabor");
        int coins = HeroSc.coinsSumm;
        game.Click("BatShop");
        // Clicking bonus0 opens the bonus0Bay dialog. butCansel closes it with nothing bought, and
        // butBay buys, setting VRS.b0 and index 0 of SHS.ttt.
        game.Click("bonus0");
        Assert.Contains("bonus0Bay", game.Textures);
        game.Wait(70);
        game.Click("butCansel");
        game.Wait(70);
        Assert.DoesNotContain("bonus0Bay", game.Textures);
        Assert.Equal((false, coins), (VRS.b0, HeroSc.coinsSumm));
        game.Click("bonus0");
        game.Wait(70);
        game.Click("butBay");
        Assert.Equal((true, coins - 100), (VRS.b0, HeroSc.coinsSumm));
        Assert.Equal("True", Read("SHS.ttt")[0]);
        game.Wait(70);
        // After the purchase, neither bonus0 nor bonus7 opens a dialog.
        game.Click("bonus0");
        game.Click("bonus7");
        Assert.DoesNotContain("bonus0Bay", game.Textures);
        Assert.DoesNotContain("bonus7Bay", game.Textures);

        // skin1 is bought through the same dialog, and a second click equips it: VRS.skinNumer,
        // the hero's controller and index 8 of SHS.ttt all become 1.
        game.Click("butSkins");
        game.Click("skin1");
        game.Wait(70);
        game.Click("butBay");
        game.Wait(70);
        game.Click("skin1");
        Assert.Equal((true, 1, coins - 300), (VRS.s1, VRS.skinNumer, HeroSc.coinsSumm));
        Assert.Equal("hero_skin1", Get<Animator>("hero").runtimeAnimatorController.name);
        Assert.Equal("1", Read("SHS.ttt")[8]);
        game.Click("butExit");
        game.Wait(1);
        Assert.Contains("BatReplay", game.Textures);
    }

    [Fact]
    public void TheBestDistanceGoesToTheLeaderboardAndACountedAchievementToTheList()
    {
        // The save starts at 98 cats. The 99th cat reports nothing and the 100th reports progress
        // 100 under the CATS100 id; after that, no cat animator has go set.
        Save(0, 0, ("sumCat", 98));
        StartRun();
        var games = (PlayGamesPlatform)Social.Active;
        Assert.True(PlayUntil(() => VRS.sumCat == 99, 1500));
        Assert.Empty(games.achievements);
        Assert.True(PlayUntil(() => VRS.sumCat == 100, 1500));
        Assert.Equal(100, games.achievements["ACHIEVEMENT_CATS100_ID_PLACEHOLDER"]);
        game.Wait(40);
        Assert.DoesNotContain(All("cat"), c => c.GetComponent<Animator>().GetBool("go"));

        PlayToGameOver("dirka", "banan", "zabor");
        // The leaderboard gets VRS.bM cast to long, which drops any fraction (123.9 gives 123);
        // the leaderboard and achievements views then print these to log.
        Assert.Equal((long)VRS.bM, games.scores["LEADERBOARD_ID_PLACEHOLDER"]);
        game.Wait(120);
        game.Click("ButLider");
        Assert.Contains("[games] leaderboard LEADERBOARD_ID_PLACEHOLDER: " + (long)VRS.bM, log.ToString());
        game.Wait(120);
        game.Click("ButKubok");
        Assert.Contains("[games]   ACHIEVEMENT_CATS100_ID_PLACEHOLDER 100%", log.ToString());
    }

    [Fact]
    public void TheInterstitialShowsOnEveryThirdDeathAndTheBannerAndRewardedVideoRun()
    {
        StartRun();
        var ads = Get<REKLAMA>("VRS");
        // The banner is shown at start. The interstitial count is taken by splitting the log on
        // its text and subtracting one from the number of parts (one match gives 2 parts); over
        // three deaths it must read 0, 0 and then 1.
        Assert.True(ads.loading());
        Assert.Contains("[ads] banner shown", log.ToString());
        for (int death = 1; death <= 3; death++)
        {
            PlayToGameOver("banan", "zabor", "pulya");
            Assert.Equal(death == 3 ? 1 : 0, log.ToString().Split("[ads] InterstitialAd shown").Length - 1);
            game.Wait(60);
            game.Click("BatReplay");
            game.Tap();
        }
        // ShowRewardAd sent to VRS shows the rewarded video.
        game.Send("VRS", "ShowRewardAd");
        Assert.Contains("[ads] RewardBasedVideoAd shown", log.ToString());
    }

    [Fact]
    public void TheStoreIsSetUpAtStartAnswersUnpaidAndRestores()
    {
        Launch();
        game.Wait(280);
        var buyer = Get<Purchaser>("Main Camera");
        // The store reports OnInitialized: PASS, and buying remove.ads from the options fails and
        // leaves moe false. RestorePurchases fails on the default Android platform and goes on
        // once Application.platform is IPhonePlayer.
        Assert.Equal("OnInitialized: PASS", buyer.statusPRC);
        game.Click("Options");
        game.Click("MAGAZ");
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'remove.ads'", log.ToString());
        Assert.False(Get<REKLAMA>("VRS").moe);
        game.Send("Main Camera", "RestorePurchases");
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform", log.ToString());
        Application.platform = RuntimePlatform.IPhonePlayer;
        game.Send("Main Camera", "RestorePurchases");
        Assert.Contains("RestorePurchases continuing: True", log.ToString());
    }

    [Fact]
    public void SceneButtonsStartOpenOptionsAndGoBackToTheStartScreen()
    {
        Launch();
        // OptionsK and testTK are sent as scene-button messages, and testTK loads scene 1 only
        // once the options panel is closed. resetGame returns to scene 0 both when sent to hero
        // and when sent to buttons after StartBut.
        game.Wait(130);
        game.Send("Main Camera", "OptionsK");
        Assert.Contains("TextureBACK", game.Textures);
        game.Send("Main Camera", "testTK");
        Assert.Equal(0, EngineLoop.loadedLevel);
        game.Wait(130);
        game.Click("CLOSED");
        game.Send("Main Camera", "testTK");
        Assert.Equal(1, EngineLoop.loadedLevel);
        game.Send("hero", "resetGame");
        Assert.Equal(0, EngineLoop.loadedLevel);
        game.Wait(280);
        game.Click("StartBut");
        game.Send("buttons", "resetGame");
        Assert.Equal(0, EngineLoop.loadedLevel);
    }
}
