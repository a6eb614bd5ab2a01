// The start's scene builders: they do the engine's part of loading scene 0 (the start screen) and
// scene 1 (the run), creating the objects the scripts look up by name or tag with the components
// and inspector values they read. Art and sound are blank placeholders named after their field.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Session's constructor calls this before EngineLoop.LoadScene(0), so both scene numbers have
    /// builders before any load asks for one.
    /// </summary>
    public static void Register()
    {
        EngineLoop.RegisterScene(0, StartScreen);
        EngineLoop.RegisterScene(1, Run);
    }

    /// <summary>
    /// Scene 0 holds VRS with its VRS_C and REKLAMA scripts, StartBack with an empty
    /// SpriteRenderer, and the camera, whose menuGUI is told which object is the start background.
    /// </summary>
    static void StartScreen()
    {
        var vrs = new GameObject("VRS");
        vrs.AddComponent<VRS_C>();
        var ads = vrs.AddComponent<REKLAMA>();
        ads.bannerID = "ca-app-pub-XXXXXXXXXXXXXXXX/banner";
        ads.rewardedID = "ca-app-pub-XXXXXXXXXXXXXXXX/rewarded";
        var back = new GameObject("StartBack");
        back.AddComponent<SpriteRenderer>();
        var menu = MainCamera(0);
        menu.StartBack = back;
    }

    /// <summary>
    /// Order matters here: the hero and the bullet exist before the cop that refers to them, and
    /// the shop's controllers exist before the hero is given the first one.
    /// </summary>
    static void Run()
    {
        var menu = MainCamera(1);
        // The ground has a solid box and no Rigidbody2D, which is what the stub physics lands
        // falling bodies on; a box 1 high centred at y -1.5 puts its top at -1.0.
        var ground = Make("ground", 0, -1.5f, "ground");
        Box(ground, 60, 1, false);

        // The borders carry no components; they are handed to every mover, to gazDWN and to
        // enemysSC.
        var left = Make("LeftBorder", -12, 0);
        var right = Make("RightBorder", 12, 0);

        var hero = Make("hero", -2, 0.05f);
        var heroSc = hero.AddComponent<heroSC>();
        // Art fills the new component's empty art and sound fields with named placeholders before
        // any script reads them.
        Art(heroSc);
        heroSc.speedUp = 450;
        heroSc.speedUp2 = 4;
        heroSc.posPilY = -1;
        var colayding = hero.AddComponent<Colayding>();
        hero.AddComponent<Animator>();
        hero.AddComponent<SpriteRenderer>();
        hero.AddComponent<AudioSource>();
        // With the hero at y 0.05, this box has its centre at -0.25 and its bottom at -1.0, on the
        // ground's top, so the first physics step snaps it back there and sends
        // OnCollisionEnter2D.
        Box(hero, 0.3f, 1.5f, false, -0.2f, -0.3f);
        // In the stub physics a gravityScale of 2.5 means a fall of about 24.5 units per second
        // squared.
        hero.AddComponent<Rigidbody2D>().gravityScale = 2.5f;
        foreach (var name in new[] { "smoke", "smokeUp" })
        {
            var smoke = Make(name, -2.6f, -0.6f, parent: hero);
            smoke.AddComponent<SpriteRenderer>();
            smoke.SetActive(false);
        }
        // Sprite returns the object it was given, so the hidden flash object itself becomes FONW.
        colayding.FONW = Sprite(Make("flash", 0, 0), false);

        var bullet = Make("pulya", 0, 0, "pulya");
        bullet.AddComponent<pulya>();
        Sprite(bullet, true);
        bullet.AddComponent<AudioSource>().clip = new AudioClip { name = "Shoot_hit", length = 0.5f };
        bullet.AddComponent<Animator>();
        Box(bullet, 0.3f, 0.15f, true);
        EngineLoop.Template(bullet);

        var cop = Make("cop", -6.61f, 0.05f, "COP");
        var copSc = cop.AddComponent<CopPulya>();
        copSc.HERO = hero;
        copSc.Pulya = bullet;
        copSc.speedPulya = 8;
        copSc.positionGun = new Vector3(0.8f, 0.2f, 0);
        copSc.speedUp = 450;
        copSc.posPily = -1;
        cop.AddComponent<Animator>();
        cop.AddComponent<AudioSource>();
        cop.AddComponent<Rigidbody2D>().gravityScale = 2.5f;
        // With the cop at y 0.05 and an offset of -0.3, this box's bottom also lands at -1.0, on
        // the ground.
        Box(cop, 0.6f, 1.5f, false, 0, -0.3f);

        var sign = Make("startSign", 0, 2);
        sign.AddComponent<startR>();
        Sprite(sign, true);
        sign.AddComponent<AudioSource>();

        Pil("pilHero");
        Pil("pilCop");
        Sprite(Make("bronik", -2, 0), false);
        foreach (var name in new[] { "speedUpPreff", "speedUpPreff (1)", "speedUpPreff (2)" })
            Sprite(Make(name, -3, -0.5f), false);
        // The extinguisher sits at the left border's x of -12.
        var extinguisher = Make("gaz_downP", -12, -3);
        extinguisher.AddComponent<gazDWN>().leftOB = left;
        Sprite(extinguisher, true);
        // The clip has no parameter, so it plays from the start and, looping, sends GAzDeactive
        // every 1.5 s of game time.
        Animate(extinguisher, Clip(null, 1.5f, "GAzDeactive", true));
        Sprite(Make("zabor2BCK", 0, 0.5f), true);
        Sprite(Make("fon_01", 0, 3), true);

        var road = Make("road", 0, -1.5f);
        Sprite(road, true);
        var roadMove = Mover(road, left, right, true, allSpeed: false);
        roadMove.speedMove = 2;
        roadMove.sityS = new Sprite { name = "road_city" };
        roadMove.westS = new Sprite { name = "road_west" };
        House("house1", 2, left, right);
        House("house2", 14, left, right);

        // Here coin goes to enemysSC and bagCoin to the bag as CoinsCr.
        var coin = CoinTemplate("coin", left, right);
        var bagCoin = CoinTemplate("bagCoin", left, right);
        var bag = Make("bag", 0, 0, "MESHOK");
        Mover(bag, left, right, false).CoinsCr = bagCoin;
        Sprite(bag, true);
        bag.AddComponent<AudioSource>().clip = new AudioClip { name = "bagBurst" };
        // Neither clip has a parameter, so both count from the start: the bag gets CreateCoins at
        // 0.4 s and DestroyOBJ at 0.6 s.
        Animate(bag, Clip(null, 0.4f, "CreateCoins"), Clip(null, 0.6f, "DestroyOBJ"));
        EngineLoop.Template(bag);

        var enemies = Make("enemies", 0, 0).AddComponent<enemysSC>();
        enemies.GO = hero;
        enemies.LEFTBORDER = left;
        enemies.COINS = coin;
        // The hole's clip runs only while its dirkDead bool is on, sending GaneOverHERO after 0.5
        // s.
        enemies.ENEMYOBJ = new List<GameObject>
        {
            Enemy("hole", "dirka", -1.025f, 1, 0.15f, left, right, Clip("dirkDead", 0.5f, "GaneOverHERO")),
            Enemy("banana", "banan", -0.85f, 0.4f, 0.3f, left, right),
            Enemy("fence", "zabor", -0.5f, 0.4f, 1, left, right),
            Enemy("bat", "BATFLY", 0.3f, 0.6f, 0.4f, left, right),
            Enemy("magnetP", "magnet", -0.3f, 0.5f, 0.5f, left, right),
            Enemy("gasP", "gazz", -0.3f, 0.5f, 0.5f, left, right),
            Enemy("armourP", "bronik", -0.3f, 0.5f, 0.5f, left, right),
            Enemy("timerP", "timerP", -0.3f, 0.5f, 0.5f, left, right),
            Enemy("teleportP", "teleport", -0.3f, 0.5f, 0.5f, left, right),
        };
        // Index 3 is the bat, so reordering the list above hands the bag to another entry's mover.
        enemies.ENEMYOBJ[3].GetComponent<moveObl>().MESHOK = bag;
        enemies.carLIST = new List<GameObject> { Car("car1", left, right), Car("car2", left, right) };
        // The walker is built like an enemy plus a zombie script, but goes into zombieLIST, not
        // ENEMYOBJ.
        var walker = Enemy("zombie1", "zombie", -0.4f, 0.5f, 1.2f, left, right);
        walker.AddComponent<zombie>();
        enemies.zombieLIST = new List<GameObject> { walker };
        var shadow = Make("zombieShadow", -13, -1);
        var shadowSc = shadow.AddComponent<shadowsSelf>();
        shadowSc.MyHers = walker;
        shadowSc.xPopravka = 0.2f;
        shadowSc.zomba = true;
        Sprite(shadow, false);

        Make("buttons", 0, 0).AddComponent<buttonss>();

        // PluginControllerScript finds menuGUI with GetComponent on its own object, so it must sit
        // on the camera beside it.
        menu.gameObject.AddComponent<PluginControllerScript>();
        menu.gameObject.AddComponent<GUIGame>();
        var shop = menu.gameObject.AddComponent<shopMenu>();
        // Art fills bonus0 to bonus7 before the next line reads them; left null, Offer would fail
        // on texture.name.
        Art(shop);
        var bonusTextures = new[] { shop.bonus0, shop.bonus1, shop.bonus2, shop.bonus3, shop.bonus4, shop.bonus5, shop.bonus6, shop.bonus7 };
        // Prices rise by 50 per bonus: bonus0 costs 100, bonus3 250, bonus7 450.
        shop.listBonuses = bonusTextures.Select((t, i) => Offer(t, 100 + 50 * i)).ToList();
        // The six skins cost 0, 200, 400 and so on up to 1000, so skin0 is free.
        shop.imageSkinsList = Enumerable.Range(0, 6).Select(i => Offer(new Texture2D { name = "skin" + i }, i * 200)).ToList();
        // Each controller's clips play while the dead_ or Coins bool is on, sending GaneOverHERO
        // after 1 s or smileOFF after 0.3 s.
        shop.ListControlAnim = Enumerable.Range(0, 6).Select(i => Controller("hero_skin" + i,
            Clip("dead_", 1, "GaneOverHERO"), Clip("Coins", 0.3f, "smileOFF"))).ToList();
        // In the stub Animator, setting a controller also drops any clip progress.
        hero.GetComponent<Animator>().runtimeAnimatorController = shop.ListControlAnim[0];
    }

    /// <summary>
    /// Both scenes build this same camera; only numberScene differs.
    /// </summary>
    static menuGUI MainCamera(int scene)
    {
        // The MainCamera tag is what Camera.main looks for.
        var cam = Make("Main Camera", 0, 0, "MainCamera");
        cam.AddComponent<Camera>();
        // The first AudioSource takes the music clip; the second goes to menuGUI as AUS.
        var music = cam.AddComponent<AudioSource>();
        var sound = cam.AddComponent<AudioSource>();
        var menu = cam.AddComponent<menuGUI>();
        Art(menu);
        menu.numberScene = scene;
        menu.AUS = sound;
        // This follows Art so that MenuClip and InGameClip, if they started empty, are
        // placeholders by now and can take the 90 s length.
        menu.MenuClip.length = menu.InGameClip.length = 90;
        music.clip = menu.MenuClip;
        cam.AddComponent<lidersSCR>();
        cam.AddComponent<loadSet>();
        cam.AddComponent<Purchaser>();
        return menu;
    }

    /// <summary>
    /// The parent is set before the position; z is 0.
    /// </summary>
    static GameObject Make(string name, float x, float y, string tag = "Untagged", GameObject parent = null)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>Fills each empty art, sound and font field with a placeholder named after it.</summary>
    static void Art(Component c)
    {
        // GetFields gives the public fields; only null ones are filled, and fields of any other
        // type are left alone.
        foreach (var f in c.GetType().GetFields())
        {
            if (f.GetValue(c) != null) continue;
            if (f.FieldType == typeof(Texture2D)) f.SetValue(c, new Texture2D { name = f.Name });
            if (f.FieldType == typeof(Sprite)) f.SetValue(c, new Sprite { name = f.Name });
            if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
            if (f.FieldType == typeof(Font)) f.SetValue(c, new Font { name = f.Name });
        }
    }

    /// <summary>
    /// Returning the object lets calls chain or fill lists, as House does with its lamps and
    /// people.
    /// </summary>
    static GameObject Sprite(GameObject go, bool shown)
    {
        var sr = go.AddComponent<SpriteRenderer>();
        sr.sprite = new Sprite { name = go.name };
        sr.enabled = shown;
        return go;
    }

    /// <summary>
    /// The offset moves the box's centre away from the object's position; the box spans that centre
    /// plus or minus half its size.
    /// </summary>
    static void Box(GameObject go, float w, float h, bool trigger, float x = 0, float y = 0)
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.offset = new Vector2(x, y);
        box.isTrigger = trigger;
    }

    /// <summary>
    /// A clip without a parameter is named after its message and plays from the start; one with a
    /// parameter plays only while that bool is on.
    /// </summary>
    static AnimationClip Clip(string parameter, float length, string message, bool loop = false) =>
        new AnimationClip { name = parameter ?? message, parameter = parameter, length = length, message = message, loop = loop };

    static RuntimeAnimatorController Controller(string name, params AnimationClip[] clips)
    {
        var controller = new RuntimeAnimatorController { name = name };
        controller.clips.AddRange(clips);
        return controller;
    }

    static void Animate(GameObject go, params AnimationClip[] clips) =>
        go.AddComponent<Animator>().runtimeAnimatorController = Controller(go.name, clips);

    /// <summary>
    /// Of the movers made here, only the road passes allSpeed false.
    /// </summary>
    static moveObl Mover(GameObject go, GameObject left, GameObject right, bool loops, bool allSpeed = true)
    {
        var move = go.AddComponent<moveObl>();
        move.numberOBJ = 1;
        move.AllSpeed = allSpeed;
        move.CicleS = loops;
        move.sumScreen = 1;
        move.RigtB = right;
        move.LeftB = left;
        return move;
    }

    /// <summary>An obstacle or pick-up waiting off screen for enemysSC to send it.</summary>
    static GameObject Enemy(string name, string tag, float y, float w, float h, GameObject left, GameObject right, params AnimationClip[] clips)
    {
        var go = Make(name, -13, y, tag);
        Mover(go, left, right, false).enabled = false;
        Sprite(go, true);
        Box(go, w, h, true);
        Animate(go, clips);
        return go;
    }

    static GameObject Car(string name, GameObject left, GameObject right)
    {
        var car = Make(name, -13, -0.5f, "CARMOVE");
        Mover(car, left, right, false).enabled = false;
        return Sprite(car, true);
    }

    /// <summary>
    /// Unlike the enemies, a coin's mover stays on; its clip sends DestroySelf 0.05 s after the
    /// destroy bool is set.
    /// </summary>
    static GameObject CoinTemplate(string name, GameObject left, GameObject right)
    {
        var coin = Make(name, 0, 0, "coins");
        Mover(coin, left, right, false);
        coin.AddComponent<CoinsCol>();
        Sprite(coin, true);
        coin.AddComponent<AudioSource>().clip = new AudioClip { name = "coin", length = 0.3f };
        Box(coin, 0.5f, 0.5f, true);
        Animate(coin, Clip("destroy", 0.05f, "DestroySelf"));
        return EngineLoop.Template(coin);
    }

    /// <summary>
    /// The object's startPosition equals the off-screen spot where it is placed.
    /// </summary>
    static void Pil(string tag)
    {
        var pil = Make(tag, -20, -5, tag);
        pil.AddComponent<pil>().startPosition = new Vector3(-20, -5, 0);
        Sprite(pil, true);
        Animate(pil, Clip("pilka", 0.3f, "startPosa"));
    }

    static void House(string name, float x, GameObject left, GameObject right)
    {
        var house = Make(name, x, 1.5f);
        Mover(house, left, right, true);
        var rnd = house.AddComponent<randomObject>();
        // Range(1, 8) counts 1 to 8, giving dom_01 to dom_08.
        rnd.listSPR = Enumerable.Range(1, 8).Select(i => new Sprite { name = "dom_0" + i }).ToList();
        rnd.listSPRWEST = Enumerable.Range(1, 8).Select(i => new Sprite { name = "dom_0" + i + "_west" }).ToList();
        rnd.listLAMPS = Enumerable.Range(0, 10).Select(i => Sprite(Make("lamp" + i, x, 2, parent: house), false)).ToList();
        rnd.listPiples = Enumerable.Range(0, 9).Select(i => Sprite(Make("people" + i, x, -0.3f, parent: house), false)).ToList();
        rnd.SVET02 = Sprite(Make("svet02", x, 2.5f, parent: house), false);
        // These match the house's own sprite below, listSPR[0], which is dom_01.
        rnd.houseName = "dom_01";
        rnd.numberSP = 0;
        house.AddComponent<SpriteRenderer>().sprite = rnd.listSPR[0];
        // The cat starts hidden with its trigger box off, one unit right of the house.
        var cat = Make("cat", x + 1, -0.6f, "Cat", house);
        cat.AddComponent<catAnim>();
        Sprite(cat, false);
        Animate(cat, Clip("go", 0.5f, "animaStop"));
        Box(cat, 0.5f, 0.4f, true);
        cat.GetComponent<BoxCollider2D>().enabled = false;
        cat.AddComponent<AudioSource>().clip = new AudioClip { name = "meow" };
    }

    /// <summary>
    /// texture must not be null; a bonus0 texture gives a bonus0Bay textureBay.
    /// </summary>
    static bonusOB Offer(Texture2D texture, int price) =>
        new bonusOB { textureBonus = texture, price = price, textureBay = new Texture2D { name = texture.name + "Bay" } };
}
