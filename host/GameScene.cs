/*
 * Builds the Game scene in code: the camera, a canvas with the score, money, level and health
 * display, the witch the player controls, the game-over, pause and story panels, two maps with
 * their spawn points, and the enemy, gem and book prefabs. One dictionary, refs, starts with the
 * trophy pop-up and gathers the canvas objects as they are made. Wire then copies its entries into
 * each script's public fields of the same name. A script is wired only with the entries added
 * before its Wire call, so the order of the steps decides what each script receives.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Sets the world position after parenting, so the point lands at (x, 0, z) on the ground plane
    /// wherever its parent lies; the spawn points and book points are made this way.
    /// </summary>
    static Transform Point(string name, GameObject parent, float x, float z)
    {
        var point = Obj(name, parent).transform;
        point.position = new Vector3(x, 0, z);
        return point;
    }

    /// <summary>
    /// Adds a collider of type T with this radius. With trigger true it reports overlaps instead of
    /// blocking, as for the front attack area, the cauldron, the well, the gem and the book.
    /// </summary>
    static T Collider<T>(GameObject g, float radius, bool trigger) where T : Collider, new()
    {
        var collider = g.AddComponent<T>();
        collider.radius = radius;
        collider.isTrigger = trigger;
        return collider;
    }

    /// <summary>An enemy prefab, tagged Enemy.</summary>
    static GameObject Enemy(string name, GameObject healthBar, GameObject gem)
    {
        // All four enemy kinds get the same components and differ only by prefab name. Each gets
        // the shared health-bar and gem prefabs through EnemyHealth.
        var enemy = EngineLoop.Prefab(name);
        enemy.tag = "Enemy";
        enemy.AddComponent<Animator>();
        enemy.AddComponent<AudioSource>();
        Collider<CapsuleCollider>(enemy, 0.5f, false);
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<EnemyController>();
        var health = enemy.AddComponent<EnemyHealth>();
        health.sliderPrefab = healthBar;
        health.gema = gem;
        enemy.AddComponent<EnemyAttack>();
        return enemy;
    }

    static void Game()
    {
        // Twenty units up and, through Camera, turned to look straight down on the map.
        Camera(new Vector3(0, 20, 0));
        var canvas = Obj("Canvas");
        // Holds only the trophy pop-up entries at this point; the steps below add the health,
        // score and panel references.
        var refs = Popup(canvas);
        var score = Label(canvas, "Score", "0");
        var money = Label(canvas, "Money", "0");
        var level = Label(canvas, "Level", "1");
        // These three labels are handed to no script here, so only their names tie them to the
        // code.
        Label(canvas, "Gemas", "0");
        Label(canvas, "Bonus", "");
        Label(canvas, "InfoBonus", "");
        // Starts full: 100 out of a maximum of 100.
        var vida = Obj("BarraVida", canvas).AddComponent<Slider>();
        vida.maxValue = 100;
        vida.value = 100;
        var damage = Obj("DamageImage", canvas).AddComponent<Image>();
        // Clear, so the damage flash shows nothing until a script colours it.
        damage.color = Color.clear;
        var fadeMap = Obj("FadeMapa", canvas).AddComponent<Image>();
        // A duration of 0 makes the fade image transparent at once.
        fadeMap.CrossFadeAlpha(0, 0, false);

        var scripts = Obj("Scripts");
        scripts.AddComponent<ControlMusicaGame>().musicaGame = Music("Musica", scripts);
        // Wired now, it gets only the pop-up entries, since nothing else has been added to refs
        // yet.
        Wire(scripts.AddComponent<ManagerLogrosInGame>(), refs);
        var nav = scripts.AddComponent<NavegacionEscenas>();
        nav.money = money;
        var pause = scripts.AddComponent<GamePause>();

        // The witch, tagged Player, with her outfit, belt and three weapons.
        var bruja = Obj("Bruja", tag: "Player");
        bruja.AddComponent<Animator>();
        bruja.AddComponent<AudioSource>();
        Collider<CharacterController>(bruja, 0.5f, false);
        bruja.AddComponent<PlayerController>();
        var skins = bruja.AddComponent<SkinsManager>();
        // Both arrays list the five outfits in the same order, so index i gives a matching body
        // and belt material.
        skins.bodyTextures = new[] { "Bosque", "Fuego", "Pureza", "Agua", "Maid" }.Select(n => new Material { name = "Cuerpo" + n }).ToArray();
        skins.beltTextures = new[] { "Bosque", "Fuego", "Pureza", "Agua", "Maid" }.Select(n => new Material { name = "Cinturon" + n }).ToArray();
        skins.body = Obj("Cuerpo", bruja);
        skins.body.AddComponent<Renderer>();
        skins.belt = Obj("Cinturon", bruja);
        skins.belt.AddComponent<Renderer>();
        skins.stick = Obj("Palo", bruja);
        // Only the stick starts active; the brush and the cane stay hidden until a skin or weapon
        // choice shows them.
        skins.brush = Obj("Escoba", bruja, active: false);
        skins.cane = Obj("Baston", bruja, active: false);
        var frontArea = Obj("FrontArea", bruja);
        // 1.2 units ahead along z, in front of the witch, who stands at the origin.
        frontArea.transform.position = new Vector3(0, 0, 1.2f);
        Collider<Collider>(frontArea, 1, true);
        var frontAttack = frontArea.AddComponent<FrontAttack>();
        var playerAttack = bruja.AddComponent<PlayerAttack>();
        bruja.AddComponent<CalderoManager>();
        // These entries must be in refs before PlayerHealth is wired below, or its fields stay
        // unset.
        refs["healthSlider"] = vida;
        refs["damageImage"] = damage;
        refs["points"] = score;
        refs["money"] = money;

        var gameOver = Obj("PanelGameOver", canvas, active: false);
        refs["panelGameOver"] = gameOver;
        // Over the game-over panel, not in it: the video hides the panel, then this button.
        var continuar = Btn(canvas, "bntContinuarVideo", "Continuar con vídeo", null);
        // With its image off, Player.Tap and Player.Screen treat the button as invisible, and it
        // cannot be tapped while not interactable, until a script turns both on.
        continuar.image.enabled = false;
        continuar.interactable = false;
        refs["btnContinuar"] = continuar.gameObject;
        Btn(gameOver, "btnMenuPrincipal", "Menú principal", () => nav.jugarToMain(true));
        Btn(gameOver, "btnJugarOtraVez", "Jugar otra vez", nav.mainToJugar);
        // Wired after the game-over panel and the continue button have been added, so PlayerHealth
        // receives them.
        var playerHealth = Wire(bruja.AddComponent<PlayerHealth>(), refs);
        var video = Wire(bruja.AddComponent<VideoRewardGame>(), refs);
        // The button was built with no listener because the video script did not exist yet.
        continuar.onClick.AddListener(video.lanzarVideo);

        Btn(canvas, "btnAttack", "Ataque de área", playerAttack.Attack).gameObject.AddComponent<ButtonCooldown>();
        Btn(canvas, "btnFrontAttack", "Ataque frontal", frontAttack.Attack).gameObject.AddComponent<ButtonCooldown>();
        var pausa = Obj("PanelPausa", canvas, active: false);
        Btn(canvas, "btnPausa", "Pausa", () => { pause.PauseGame(); pausa.SetActive(true); });
        Btn(pausa, "btnReanudar", "Reanudar", () => { pause.ResumeGame(); pausa.SetActive(false); });
        Btn(pausa, "btnSalir", "Salir", () => { pause.ResumeGame(); nav.jugarToMain(false); });

        // The two maps: the second lies 100 to the east, reached at level 10.
        var mapa = Obj("Mapa");
        // The cauldron and the well lie 100 apart, matching the offset between the two maps.
        Collider<Collider>(Obj("Caldero", mapa), 1.5f, true).transform.position = new Vector3(8, 0, 0);
        Collider<Collider>(Obj("Pozo", mapa), 1.5f, true).transform.position = new Vector3(108, 0, 0);
        var gem = EngineLoop.Prefab("Gema");
        Collider<Collider>(gem, 2, true);
        gem.AddComponent<BonusManager>();
        var healthBar = EngineLoop.Prefab("BarraVidaEnemigo");
        Obj("Slider", healthBar).AddComponent<Slider>();

        Obj("ContenedorEnemigos");
        // Wired last among the refs users, so EnemyManager can take any entry gathered above.
        var manager = Wire(Obj("EnemyManager").AddComponent<EnemyManager>(), refs);
        manager.player = bruja;
        manager.playerHealth = playerHealth;
        manager.spider = Enemy("Spider", healthBar, gem);
        manager.bat = Enemy("Bat", healthBar, gem);
        manager.spiderBoss = Enemy("SpiderBoss", healthBar, gem);
        manager.ghostBoss = Enemy("Ghost", healthBar, gem);
        // The first map's four spawn points sit at the corners (±15, ±15) around the origin. The
        // second map's points sit around x = 100, at 85 and 115.
        manager.spawnPoints = new[] { Point("Spawn1", mapa, 15, 15), Point("Spawn2", mapa, -15, 15), Point("Spawn3", mapa, 15, -15), Point("Spawn4", mapa, -15, -15) };
        manager.spawnPointsSecond = new[] { Point("Spawn5", mapa, 115, 15), Point("Spawn6", mapa, 85, 15), Point("Spawn7", mapa, 115, -15), Point("Spawn8", mapa, 85, -15) };
        // The centre of the second map, where the witch is placed when she moves there.
        manager.spawnPlayer = Point("SpawnBruja", mapa, 100, 0);
        manager.fadeMap = fadeMap;
        manager.level = level;

        var book = EngineLoop.Prefab("Libro");
        book.tag = "Libro";
        Collider<Collider>(book, 1, true);
        Wire(book.AddComponent<Power>(), refs);
        var power = Obj("PowerManager").AddComponent<PowerManager>();
        power.playerHealth = playerHealth;
        power.player = bruja;
        power.book = book;
        // Two book points on each map, 5 units off each map's centre.
        power.spawnPoints = new[] { Point("Libro1", mapa, 5, 5), Point("Libro2", mapa, -5, -5) };
        power.spawnPointsSecond = new[] { Point("Libro3", mapa, 105, 5), Point("Libro4", mapa, 95, -5) };
        power.level = level;

        // The story, shown on the first game while the text setting is on.
        var historia = Obj("PanelHistoria", canvas, active: false);
        Label(historia, "TextoHistoria", "Una bruja defiende su bosque de las criaturas de la noche. Recoge gemas para el caldero y libros para curarte.");
        scripts.AddComponent<ManagerTextosHistoria>().panelHistoria1 = historia;
        var leidos = scripts.AddComponent<ActualizarTextosLeidos>();
        // Marks the story as read first, then hides the panel.
        Btn(historia, "btnContinuarHistoria", "Continuar", () => { leidos.actualizarTextosLeidos(); historia.SetActive(false); });
    }
}
