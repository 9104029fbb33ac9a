/*
 * Plays the Game scene through the Player helper, advancing game time with Wait or Frames and
 * checking HUD labels, components and saved data. Bruja, Health, Manager and Enemies search the
 * scene on every access, so they follow each new load. The loops in ReachLevel and EnemyAt are
 * capped, so a stalled spawner fails an assertion rather than hanging.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : GameTest
{
    static GameObject Bruja => GameObject.Find("Bruja");
    static PlayerHealth Health => Bruja.GetComponent<PlayerHealth>();
    static EnemyManager Manager => Find<EnemyManager>("EnemyManager");
    static GameObject[] Enemies => GameObject.FindGameObjectsWithTag("Enemy");

    /// <summary>A game with the story already read.</summary>
    static void LoadGame()
    {
        Db.UpdateText(false);
        Load("Game");
    }

    /// <summary>Plays on, killing each enemy soon after it appears, until the level is reached.</summary>
    static void ReachLevel(int level)
    {
        // At most 2000 half-second steps; each kills every enemy still above zero health, skipping
        // ones already dying, and refills the witch to 100 so the run cannot end in death.
        for (int i = 0; i < 2000 && Player.Text("Level") != level.ToString(); i++)
        {
            Player.Wait(0.5f);
            foreach (var enemy in Enemies.Select(e => e.GetComponent<EnemyHealth>()).Where(h => h.health > 0))
                enemy.RecibirDaño(1000, true);
            Health.health = 100;
        }
        Assert.Equal(level.ToString(), Player.Text("Level"));
    }

    /// <summary>Waits for the next enemy and puts it where the test wants it.</summary>
    static EnemyHealth EnemyAt(float x, float z)
    {
        int before = Enemies.Length;
        // Waits up to 100 frames for the enemy count to grow, then treats the last one returned as
        // the new arrival; the frame after the move lets the new position take effect before the
        // caller acts.
        for (int i = 0; i < 100 && Enemies.Length == before; i++) Player.Frames(1);
        var enemy = Enemies.Last();
        enemy.transform.position = new Vector3(x, 0, z);
        Player.Frames(1);
        return enemy.GetComponent<EnemyHealth>();
    }

    [Fact]
    public void J4_LeavingFromThePauseMenuSavesTheRunsCoins()
    {
        Db.UpdateCoins(10);
        LoadGame();
        // Writing the Money label counts as coins earned in the run; leaving adds the label's
        // value to the stored 10, giving 50.
        Find<Text>("Money").text = "40";
        Tap("Pausa");
        Tap("Salir");
        Assert.Equal(50, Db.GetCoins());
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("50", Player.Text("lblCantidadMonedas"));
    }

    [Fact]
    public void J7_TheGameShowsTheEquippedWeaponAndItsAttacksUseItsDamage()
    {
        Db.UpdateWeapon(8);
        Db.UpdateSkin(5);
        LoadGame();
        var skins = Bruja.GetComponent<SkinsManager>();
        Assert.True(skins.brush.activeSelf);
        Assert.False(skins.stick.activeSelf || skins.cane.activeSelf);
        Assert.Equal("CuerpoAgua", GameObject.Find("Cuerpo").GetComponent<Renderer>().material.name);
        Assert.Equal(8, Bruja.GetComponent<PlayerAttack>().attackDamage);
        var enemy = EnemyAt(0, 1.2f);
        Player.Frames(1);
        Tap("btnFrontAttack");
        Player.Wait(0.4f);
        Assert.Equal(5 - 16, enemy.health);
    }

    [Fact]
    public void J13_TheJoystickMovesTheWitchRelativeToTheCameraUntilDeath()
    {
        LoadGame();
        Player.Move(1, 0);
        Player.Wait(1);
        var p = Bruja.transform.position;
        Assert.InRange(p.x, 4, 5.5f);
        Assert.Equal(0, p.z, 3);
        Assert.True(Bruja.GetComponent<Animator>().GetBool("isRun"));
        Player.Move(0, 1);
        Player.Wait(1);
        Assert.InRange(Bruja.transform.position.z, 4, 5.5f);
        Player.Move(0, 0);
        Assert.False(Bruja.GetComponent<Animator>().GetBool("isRun"));

        // After death the controller ignores input: pressing right for a second leaves x where the
        // first move put it and z where the second did.
        Health.TakeDamage(100);
        Player.Move(1, 0);
        Player.Wait(1);
        Assert.InRange(Bruja.transform.position.z, 4, 5.5f);
        Assert.Equal(p.x, Bruja.transform.position.x, 3);
    }

    [Fact]
    public void J14_WavesGrowLevelByLevelWithBossesAndLevelTrophies()
    {
        LoadGame();
        Player.Wait(2.1f);
        Assert.Single(Enemies);
        Assert.Equal(1, Manager.countLevel);
        ReachLevel(2);
        Assert.Equal(12, Manager.maxPerLevel);
        ReachLevel(5);
        Assert.Equal(4.0, Manager.attackDamage);
        Assert.Equal(10, Manager.maxHealth);
        Assert.Equal(9.5, Manager.attackBoss);
        Player.Wait(2);
        Assert.Equal("SpiderBoss(Clone)", Enemies.Single().name);
        ReachLevel(6);
        Assert.True(Db.GetLogroIsDone(17));
        Assert.Equal(Db.GetLogro(17).Name, Player.Text("nombreLogro"));

        // Level 10: the ghost, and the witch moves to the second map.
        ReachLevel(10);
        Player.Wait(3);
        Assert.Equal("Ghost(Clone)", Enemies.Last().name);
        Assert.InRange(Enemies.Last().transform.position.x, 80, 120);
        Assert.Equal(100, Bruja.transform.position.x, 3);
        ReachLevel(11);
        Assert.True(Db.GetLogroIsDone(18));
    }

    [Fact]
    public void J15_EnemiesChaseAndHitAndBossesHitHarder()
    {
        LoadGame();
        // Placed 10 units away, the enemy must chase to within 6 in two seconds; moved to 1 unit
        // away, its hits in one second take the witch from 100 to 98.
        var enemy = EnemyAt(10, 0);
        Player.Wait(2);
        Assert.InRange(Vector3.Distance(enemy.transform.position, Bruja.transform.position), 0, 6);
        enemy.transform.position = new Vector3(1, 0, 0);
        Player.Wait(1);
        Assert.Equal(98, Health.health);
        enemy.RecibirDaño(100, true);

        Object.Instantiate(Manager.spiderBoss, new Vector3(0, 0, -1), Quaternion.identity);
        Player.Wait(1);
        Assert.Equal(98 - 7, Health.health);

        // The separate boss script chases, hits and pays out on death.
        var jefe = new GameObject("Jefe");
        // Animator and NavMeshAgent are added before EnemyBoss so they already exist when it is
        // attached; its health bar and gem prefabs are borrowed from the normal enemy.
        jefe.AddComponent<Animator>();
        jefe.AddComponent<UnityEngine.AI.NavMeshAgent>();
        var boss = jefe.AddComponent<EnemyBoss>();
        boss.sliderPrefab = enemy.sliderPrefab;
        boss.gema = enemy.gema;
        jefe.transform.position = new Vector3(0, 0, 2);
        Player.Frames(1);
        int before = Health.health;
        Bruja.transform.position = new Vector3(30, 0, 0);
        Player.Wait(0.6f);
        Assert.Equal(before, Health.health);
        Bruja.transform.position = Vector3.zero;
        jefe.transform.position = new Vector3(0, 0, 12);
        Player.Wait(3.5f);
        // Starting 12 units away, the boss has 3.5 s to close in and land at least two hits of 7
        // on the 91 left.
        Assert.InRange(Health.health, 0, 98 - 7 - 7);
        string score = Player.Text("Score");
        boss.RecibirDaño(50);
        Assert.Equal(int.Parse(score) + 20, int.Parse(Player.Text("Score")));
        Player.Wait(2.1f);
        Assert.True(jefe == null);
    }

    [Fact]
    public void J16_AttacksKillEnemiesAndPayScoreMoneyAndKillTrophies()
    {
        // Progress 3999 puts trophy 6 where the first kill completes it.
        Db.UpdateLogro(6, 3999);
        LoadGame();
        var near = EnemyAt(2.5f, 0);
        Tap("btnAttack");
        // The attack button stays disabled through its cooldown and is usable again by the time
        // the dead enemy is gone, 2.1 s later.
        Assert.False(Find<Button>("btnAttack").interactable);
        Player.Wait(0.6f);
        Assert.True(near.health <= 0);
        Assert.Equal(("1", "2"), (Player.Text("Score"), Player.Text("Money")));
        Assert.True(Db.GetLogroIsDone(6));
        Player.Wait(2.1f);
        Assert.True(near == null);
        Assert.True(Find<Button>("btnAttack").interactable);

        // Another enemy leaving the front area leaves the target in it.
        var far = EnemyAt(0, 1.2f);
        var front = EnemyAt(0, 1.2f);
        // Both spawn in front of the witch; moving the first out of the front area must not drop
        // the second as target, so only front dies and far keeps its 5 health.
        far.transform.position = new Vector3(0, 0, 8);
        Player.Frames(1);
        Tap("btnFrontAttack");
        Player.Wait(0.4f);
        Assert.True(front.health <= 0);
        Assert.Equal(5, far.health);
        Assert.Equal(("2", "4"), (Player.Text("Score"), Player.Text("Money")));
        // guardarDatos writes the run's trophy counters: 14 reaches 2 and 5 reaches 4, matching
        // the 2 kills and 4 money.
        ManagerLogrosInGame.guardarDatos();
        Assert.Equal(2, Db.GetLogro(14).Progress);
        Assert.Equal(4, Db.GetLogro(5).Progress);
    }

    [Fact]
    public void J17_GemsArePickedUpAndTheCauldronTradesTwentyForABoost()
    {
        LoadGame();
        Object.Instantiate(Manager.spider.GetComponent<EnemyHealth>().gema, new Vector3(0.5f, 2, 0), Quaternion.identity);
        Player.Frames(2);
        Assert.Equal("1", Player.Text("Gemas"));
        Assert.Null(GameObject.Find("Gema(Clone)"));

        Bruja.transform.position = new Vector3(8, 0, 0);
        Player.Frames(2);
        Assert.Equal("||1/20 ||", Player.Text("Bonus"));
        // Stepping away first makes the next visit a new entry; with 27 gems the cauldron takes
        // 20, leaving 7.
        Bruja.transform.position = Vector3.zero;
        Player.Frames(2);
        Find<Text>("Gemas").text = "27";
        Bruja.transform.position = new Vector3(8, 0, 0);
        Player.Frames(2);
        Assert.Equal("7", Player.Text("Gemas"));
        // The boost is chosen at random, so either outcome is accepted: attack raises attack
        // damage 5 to 10 and front damage 10 to 15, speed raises movement 5 to 5.5.
        bool attack = Player.Text("InfoBonus") == " !! Aumenta tu ataque !!";
        Assert.True(attack || Player.Text("InfoBonus") == " !! Mayor velocidad !!");
        Assert.Equal(attack ? 10 : 5, Bruja.GetComponent<PlayerAttack>().attackDamage);
        Assert.Equal(attack ? 15 : 10, GameObject.Find("FrontArea").GetComponent<FrontAttack>().attackDamage);
        Assert.Equal(attack ? 5 : 5.5f, Bruja.GetComponent<PlayerController>().movementSpeed);
    }

    [Fact]
    public void J18_OneBookOnEvenLevelsRestoresHealthAndCountsTrophy13()
    {
        LoadGame();
        Player.Wait(1);
        Assert.Null(GameObject.FindGameObjectWithTag("Libro"));
        ReachLevel(2);
        Player.Frames(2);
        var book = GameObject.FindGameObjectWithTag("Libro");
        Assert.Single(GameObject.FindGameObjectsWithTag("Libro"));
        Health.TakeDamage(60);
        // Walking onto the book after 60 damage restores health and bar to 100 and adds one to
        // trophy 13.
        Bruja.transform.position = book.transform.position;
        Player.Frames(2);
        Assert.Equal(100, Health.health);
        Assert.Equal(100, Find<Slider>("BarraVida").value);
        Assert.Equal(1, Db.GetLogro(13).Progress);
    }

    [Fact]
    public void J19_DeathSavesCoinsAndRecordShowsGameOverAndCountsTrophies()
    {
        Db.UpdateCoins(10);
        Db.UpdateLogro(12, 4);
        LoadGame();
        Find<Text>("Score").text = "30";
        Find<Text>("Money").text = "25";
        Health.TakeDamage(60);
        Player.Frames(2);
        // The first hit sets the damage image to red; two frames later its alpha is expected one
        // Lerp step from that red toward clear, with t = 5 × frame time.
        Assert.Equal(Color.Lerp(new Color(1, 0, 0), Color.clear, 5 * Player.FrameTime).a, Find<Image>("DamageImage").color.a, 3);
        Assert.True(Bruja.GetComponent<AudioSource>().isPlaying);
        // The second 60 kills the witch: coins become 10 + 25 = 35 and the HUD score of 30 becomes
        // the record.
        Health.TakeDamage(60);
        Assert.Equal(35, Db.GetCoins());
        Assert.Equal(30, Db.GetMaxScore());
        Assert.NotNull(GameObject.Find("PanelGameOver"));
        Assert.True(Bruja.GetComponent<PlayerController>().desactivate);
        Player.Wait(2.1f);
        // Once the death delay passes, trophies 2, 3 and 4 gain one and trophy 12 goes from 4 to
        // 5, which completes it.
        Assert.Equal(new double[] { 1, 1, 1, 5 }, new[] { 2, 3, 4, 12 }.Select(id => Db.GetLogro(id).Progress));
        Assert.True(Db.GetLogroIsDone(12));
        Assert.False(Find<Image>("bntContinuarVideo").enabled);
        Tap("Menú principal");
        Assert.Equal("Tu Record: 30 ptos", Player.Text("lblRecord"));
        Assert.Equal(35, Db.GetCoins());
    }

    [Fact]
    public void J20_FromLevelFiveTheVideoRevivesOncePerRun()
    {
        Load("ComprasInAppEscena");
        LoadGame();
        ReachLevel(5);
        Health.TakeDamage(100);
        Player.Frames(1);
        // From level 5 the video revive brings the witch back alive with 50 health at x = -6,
        // saves the HUD money as coins and re-enables the controller.
        Tap("Continuar con vídeo");
        Assert.Null(GameObject.Find("PanelGameOver"));
        Assert.Equal((50, false), (Health.health, Health.isDead));
        Assert.Equal(-6, Bruja.transform.position.x, 3);
        Assert.Equal(int.Parse(Player.Text("Money")), Db.GetCoins());
        Assert.False(Bruja.GetComponent<PlayerController>().desactivate);
        Health.TakeDamage(100);
        Player.Frames(1);
        // The revive is offered once per run: after the second death Player.Tap finds no such
        // button and returns false.
        Assert.False(Player.Tap("Continuar con vídeo"));
    }

    [Fact]
    public void J21_PauseSavesTrophyProgressAndFreezesTheGame()
    {
        LoadGame();
        EnemyAt(1, 0).RecibirDaño(100, true);
        var chaser = EnemyAt(10, 0);
        Tap("Pausa");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Db.GetLogro(14).Progress);
        var p = chaser.transform.position;
        int count = Manager.countLevel;
        // Three seconds at time scale 0 move neither the chaser nor the level counter; after
        // Reanudar, half a second is enough for the chaser to move.
        Player.Wait(3);
        Assert.Equal(p.x, chaser.transform.position.x);
        Assert.Equal(count, Manager.countLevel);
        Tap("Reanudar");
        Assert.Equal(1, Time.timeScale);
        Player.Wait(0.5f);
        Assert.NotEqual(p.x, chaser.transform.position.x);
    }

    [Fact]
    public void J22_TheStoryHoldsTheFirstGameUntilItsButton()
    {
        // Without UpdateText(false) the first game opens on the story panel with time at 0, so no
        // enemy spawns in three seconds; Continuar turns the setting off, so the next load skips
        // the panel.
        Load("Game");
        Assert.NotNull(GameObject.Find("PanelHistoria"));
        Assert.Equal(0, Time.timeScale);
        Player.Wait(3);
        Assert.Empty(Enemies);
        Tap("Continuar");
        Assert.False(Db.getText());
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("PanelHistoria"));
        Player.Wait(2.1f);
        Assert.Single(Enemies);
        Load("Game");
        Assert.Null(GameObject.Find("PanelHistoria"));
    }
}
