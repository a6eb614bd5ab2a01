// What every test shares: a fresh engine, save folder and seed, the start's own scenes, and
// helpers that play them as a player does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    static readonly string[] Progress = "b0 b1 b2 b3 b4 b5 b6 b7 skinNumer s0 s1 s2 s3 s4 s5 sumBonus sumSkins sumCat summDead sumBat sumOgneGo sumTeleport".Split(' ');
    protected readonly StringWriter log = new StringWriter();
    protected readonly string saves = Directory.CreateTempSubdirectory("runner-test").FullName;
    readonly TextWriter console = Console.Out;
    protected Session game;

    protected Play()
    {
        Console.SetOut(log);
        EngineLoop.Reset();
        VRS_C.playerTransform = null;
        Social.Active = null;
        typeof(Purchaser).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Application.persistentDataPath = saves;
        Application.platform = RuntimePlatform.Android;
        UnityEngine.Random.InitState(7);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.Empty(EngineLoop.errors);
        Directory.Delete(saves, true);
    }

    /// <summary>Writes SET.ttt and SHS.ttt as the game does: coins, best distance, then progress.</summary>
    protected void Save(int coins, float best = 0, params (string field, int value)[] progress)
    {
        var values = progress.ToDictionary(p => p.field, p => p.value);
        File.WriteAllText(Path.Combine(saves, "SET.ttt"), "True\nTrue\n" + coins + "\n" + best);
        File.WriteAllLines(Path.Combine(saves, "SHS.ttt"), Progress.Select(f =>
            f.StartsWith("sum") || f == "skinNumer" ? values.GetValueOrDefault(f).ToString() : (values.GetValueOrDefault(f) != 0).ToString()));
    }

    protected void Launch() => game = new Session();

    /// <summary>From launch through the menu's Start button to the first tap of a run.</summary>
    protected void StartRun()
    {
        game ??= new Session();
        game.Wait(280);
        game.Click("StartBut");
        game.Tap();
    }

    protected static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();
    protected static GameObject Hero => GameObject.Find("hero");
    protected static heroSC HeroSc => Get<heroSC>("hero");
    protected static VRS_C VRS => Get<VRS_C>("VRS");
    protected static menuGUI Menu => Get<menuGUI>("Main Camera");
    protected static enemysSC Enemies => Get<enemysSC>("enemies");
    protected static IEnumerable<GameObject> All(string name) => EngineLoop.objects.Where(o => o.name == name).ToList();
    protected static bool Moving(string name) => Get<moveObl>(name).enabled;
    protected string[] Read(string file) => File.ReadAllLines(Path.Combine(saves, file));

    /// <summary>
    /// Plays frames until done or the frames run out, jumping each obstacle and bullet on the way
    /// except those whose tags are let through.
    /// </summary>
    protected bool PlayUntil(Func<bool> done, int frames, params string[] let)
    {
        for (int i = 0; i < frames && !done(); i++)
        {
            float x = Hero.transform.position.x;
            bool ahead = new[] { "hole", "banana", "fence" }.Select(GameObject.Find).Any(o =>
                o.GetComponent<moveObl>().enabled && !let.Contains(o.tag) && o.transform.position.x > x + 0.6f && o.transform.position.x < x + 2.8f);
            var bullet = GameObject.Find("pulya(Clone)");
            bool shot = bullet != null && !let.Contains("pulya") && bullet.transform.position.y < Hero.transform.position.y + 0.5f
                && bullet.transform.position.x > x - 3f && bullet.transform.position.x < x - 2f;
            if ((ahead || shot) && !HeroSc.pikUP && !HeroSc.gameOver) game.Tap();
            else game.Wait(1);
        }
        return done();
    }

    /// <summary>Plays until the game-over screen shows.</summary>
    protected void PlayToGameOver(params string[] let)
    {
        Assert.True(PlayUntil(() => Menu.restart, 6000, let), "the run never ended");
        game.Wait(2);
    }
}
