/*
 * Drives the menu scenes by tapping buttons by name or label through Player.Tap and reading labels
 * and saved data back. Rows collects every object in the loaded scene that carries a given
 * component, in the order Player.Scene returns them, which J9 reads as trophy id order; Row picks
 * the one shop row showing a name and fails unless exactly one does. Trophy popups and the
 * platinum award come after delays, so those tests step time with Wait.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void J2_MainMenuShowsRecordAndCoinsFadesAndQuitsOnBack()
    {
        Load("MainEscena");
        // With no record saved the menu shows the no-score text and 0 coins; after writing 350 and
        // 120, the next load shows both.
        Assert.Equal("Sin puntuación", Player.Text("lblRecord"));
        Assert.Equal("0", Player.Text("lblCantidadMonedas"));

        Db.UpdateMaxScore(350);
        Db.UpdateCoins(120);
        Load("MainEscena");
        Assert.Equal("Tu Record: 350 ptos", Player.Text("lblRecord"));
        Assert.Equal("120", Player.Text("lblCantidadMonedas"));
        Player.Wait(1);
        Assert.Equal(0, Find<Image>("FadeImage").alpha);

        bool quit = false;
        Application.quitting += () => quit = true;
        Player.Back();
        Assert.True(quit);
    }

    [Fact]
    public void J3_MusicAndSoundButtonsSwitchAndSaveTheSettings()
    {
        Load("MainEscena");
        Assert.True(Find<AudioSource>("MusicaFondoMain").isPlaying);
        // The music button stops the track, swaps its sprite and saves the setting; each later
        // scene's Musica source then stays silent until the button is tapped again.
        Tap("btnMusica");
        Assert.False(Find<AudioSource>("MusicaFondoMain").isPlaying);
        Assert.Equal("musicaNo", Find<Button>("btnMusica").image.sprite.name);
        Assert.False(Db.getMusic());
        Load("MainEscena");
        Assert.False(Find<AudioSource>("MusicaFondoMain").isPlaying);
        foreach (var scene in new[] { "InventarioEscena", "LogrosEscena", "CreditosEscena", "Game" })
        {
            Load(scene);
            Assert.False(Find<AudioSource>("Musica").isPlaying);
        }
        Load("MainEscena");
        Tap("btnMusica");
        Assert.True(Find<AudioSource>("MusicaFondoMain").isPlaying);
        Assert.True(Db.getMusic());
        Load("CreditosEscena");
        Assert.True(Find<AudioSource>("Musica").isPlaying);

        // Effects: the trophy sound plays only while sound is on.
        Load("MainEscena");
        Tap("btnSonidos");
        Assert.False(Db.getSound());
        Assert.Equal("sonidoNo", Find<Button>("btnSonidos").image.sprite.name);
        // Holding 6000 coins earns trophy 8 on the next menu load, so its popup appears while
        // sound is off and its sound must stay silent; after sound is switched back on, the same
        // player plays.
        Db.UpdateCoins(6000);
        Load("MainEscena");
        Assert.Equal(Db.GetLogro(8).Name, Player.Text("nombreLogro"));
        Assert.False(Find<AudioSource>("AudioLogro").isPlaying);
        Tap("btnSonidos");
        ReproducirSonidoLogro.reproducirSonido();
        Assert.True(Find<AudioSource>("AudioLogro").isPlaying);
    }

    [Fact]
    public void J4_ButtonsMoveBetweenTheScenes()
    {
        Load("MainEscena");
        Tap("Tienda");
        Assert.NotNull(GameObject.Find("ListaAtuendos"));
        Tap("Comprar monedas");
        Assert.NotNull(GameObject.Find("btn1500"));
        Tap("Volver");
        Assert.NotNull(GameObject.Find("ListaArmas"));
        Tap("Volver");
        Tap("Logros");
        Assert.Equal(18, Rows<ListItemControllerLogros>().Length);
        Tap("Volver");
        Tap("Créditos");
        Assert.NotNull(GameObject.Find("lblCreditos"));
        Tap("Volver");
        Tap("Jugar");
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
    }

    static T[] Rows<T>() => Player.Scene().Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();

    static ListItemControllerAtuendo Row(string name) => Rows<ListItemControllerAtuendo>().Single(r => r.nombre.text == name);

    [Fact]
    public void J5_ShopListsMarkOwnedAndEquippedItemsAndPriceTheRest()
    {
        Db.OwnObject(3);
        using (var connection = new SQLite.SQLiteConnection(Application.persistentDataPath + "/1.db"))
        {
            // Two extra Objeto rows, one for each Tipe value used here, go straight into the file;
            // the expected list leaves them out, so the shop must not show them.
            connection.Execute("insert into Objeto (Id, Name, Price, Tipe) values (?, ?, ?, ?)", 7, "Oculto", 10, 0);
            connection.Execute("insert into Objeto (Id, Name, Price, Tipe) values (?, ?, ?, ?)", 9, "Oculta", 10, 1);
        }
        Load("InventarioEscena");
        Assert.Equal(new[] { "Atuendo del Bosque", "Atuendo de Fuego", "Atuendo de Pureza", "Atuendo de Agua", "Atuendo de Sirvienta", "Palo", "Escoba", "Bastón" },
            Rows<ListItemControllerAtuendo>().Select(r => r.nombre.text));
        Assert.Equal("Equipado!", Row("Atuendo del Bosque").lblComprado.text);
        Assert.Equal("Equipado!", Row("Palo").lblComprado.text);
        var fuego = Row("Atuendo de Fuego");
        // A bought item hides its price and coin icon and shows Comprado; the equipped one shows
        // Equipado!, and an unowned one shows only its price.
        Assert.True(fuego.lblComprado.enabled);
        Assert.Equal("Comprado", fuego.lblComprado.text);
        Assert.False(fuego.precio.enabled || fuego.moneda.enabled);
        var escoba = Row("Escoba");
        Assert.False(escoba.lblComprado.enabled);
        Assert.Equal("1200", escoba.precio.text);

        Tap("Menú");
        Assert.True(Find<Animator>("MenuLateral").GetBool("isEnable"));
        Tap("Cerrar");
        Assert.False(Find<Animator>("MenuLateral").GetBool("isEnable"));
    }

    [Fact]
    public void J6_BuyingNeedsEnoughCoinsThenOwnsSpendsAndCountsTrophies()
    {
        Load("InventarioEscena");
        Tap("Atuendo de Fuego");
        // Tapping a row asks for confirmation; with 0 coins, Sí only shows the not-enough message
        // and nothing is owned.
        Tap("Sí");
        Assert.Equal("No tienes suficientes monedas para comprar Atuendo de Fuego", Player.Text("lblTextoMonedasInsuficientes"));
        Assert.DoesNotContain(Db.GetOwnedObjects(), o => o.Id == 3);

        Db.UpdateCoins(2000);
        Load("InventarioEscena");
        Tap("Atuendo de Fuego");
        Tap("Sí");
        Assert.Equal(1500, Db.GetCoins());
        Assert.Equal("Comprado", Row("Atuendo de Fuego").lblComprado.text);
        Tap("Escoba");
        Tap("Sí");
        Assert.Equal(300, Db.GetCoins());
        Assert.Contains(Db.GetOwnedObjects(), o => o.Id == 8);
        // Trophy 11 counts both purchases, while 9 and 10 count one each.
        Assert.Equal(new double[] { 1, 1, 2 }, new[] { 9, 10, 11 }.Select(id => Db.GetLogro(id).Progress));
        Assert.Equal("300", Player.Text("lblCantidadMonedas"));
    }

    [Fact]
    public void J7_EquippingStoresTheChosenOutfitAndWeapon()
    {
        Db.OwnObject(4);
        Db.OwnObject(8);
        Load("InventarioEscena");
        Tap("Escoba");
        Tap("Sí");
        Assert.Equal(8, Db.GetWeapon().Id);
        Tap("Atuendo de Pureza");
        Tap("Sí");
        Assert.Equal(4, Db.GetSkin().Id);
        Assert.Equal("Equipado!", Row("Escoba").lblComprado.text);
        Assert.Equal("Equipado!", Row("Atuendo de Pureza").lblComprado.text);
    }

    [Fact]
    public void J8_EnteringTheShopAwardsTheShopTrophiesThenPlatinum()
    {
        for (int i = 0; i < 4; i++) Db.UpdateLogroUnit(9);
        for (int i = 0; i < 6; i++) Db.UpdateLogroUnit(11);
        Done(2, 3, 4, 5, 6, 7, 8, 10, 12, 13, 14, 15, 16, 17, 18);
        Load("InventarioEscena");
        // Entering the shop completes trophy 9 at once, trophy 11 four seconds later and platinum
        // four seconds after that, once everything else is done; the popup names 9 first and
        // platinum last.
        Assert.True(Db.GetLogroIsDone(9));
        Assert.Equal(Db.GetLogro(9).Name, Player.Text("nombreLogro"));
        Assert.True(Find<Animator>("PanelLogro").GetBool("isLogro"));
        Assert.False(Db.GetLogroIsDone(11));
        Player.Wait(4);
        Assert.True(Db.GetLogroIsDone(11));
        Assert.False(Db.GetLogroIsDone(1));
        Player.Wait(4);
        Assert.True(Db.GetLogroIsDone(1));
        Assert.Equal(Db.GetLogro(1).Name, Player.Text("nombreLogro"));
    }

    [Fact]
    public void J9_TrophyListShowsAllWithMedalsAndTheNotEarnedOverlay()
    {
        Done(5, 12);
        Load("LogrosEscena");
        var rows = Rows<ListItemControllerLogros>();
        Assert.Equal(18, rows.Length);
        Assert.Equal("platino2", rows[0].icono.sprite.name);
        Assert.Equal("bronce", rows[1].icono.sprite.name);
        Assert.Equal("oro", rows[3].icono.sprite.name);
        // Only the rows of trophies 5 and 12, the done ones, hide the not-earned overlay; row
        // index i maps to trophy id i + 1.
        Assert.Equal(new[] { 5, 12 }, rows.Select((r, i) => (r, id: i + 1)).Where(x => !x.r.imgNoObtenigo.gameObject.activeSelf).Select(x => x.id));
    }

    [Fact]
    public void J10_HoldingSixThousandCoinsAwardsTrophyEightThenPlatinum()
    {
        // 5999 coins are one short of the 6000 trophy 8 needs; one more coin earns it on the next
        // load, and with the rest already done platinum follows within six seconds.
        Db.UpdateCoins(5999);
        Load("MainEscena");
        Assert.False(Db.GetLogroIsDone(8));
        Db.UpdateCoins(1);
        Done(2, 3, 4, 5, 6, 7, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18);
        Load("MainEscena");
        Assert.True(Db.GetLogroIsDone(8));
        Assert.Equal(Db.GetLogro(8).Name, Player.Text("nombreLogro"));
        Player.Wait(6);
        Assert.True(Db.GetLogroIsDone(1));
    }

    [Fact]
    public void J11_InAppCoinsArriveOnlyWhenTheStorePays()
    {
        Load("ComprasInAppEscena");
        Tap("200 monedas");
        // The store helper starts out refusing payment, so the 200-coin tap adds nothing; once it
        // pays, 700 + 1500 give 2200.
        Assert.Equal(0, Db.GetCoins());
        StandInStore.SetPays(true);
        Tap("700 monedas");
        Tap("1500 monedas");
        Assert.Equal(2200, Db.GetCoins());

        var log = new System.IO.StringWriter();
        var console = System.Console.Error;
        // Restoring purchases reports through standard error, so the test swaps Console.Error for
        // a StringWriter and puts the original back in finally.
        System.Console.SetError(log);
        try { Tap("Restaurar compras"); }
        finally { System.Console.SetError(console); }
        Assert.Contains("Not supported on this platform", log.ToString());
    }

    [Fact]
    public void J12_RewardedVideoPaysFiftyCoinsAndLoadsAgain()
    {
        Load("InventarioEscena");
        // Two round trips to the coin screen come first; then each Ver vídeo pays 50, and the
        // second tap pays again right away, so a new video is ready after each one.
        for (int visit = 0; visit < 2; visit++)
        {
            Tap("Comprar monedas");
            Tap("Volver");
        }
        Tap("Comprar monedas");
        Tap("Ver vídeo");
        Assert.Equal(50, Db.GetCoins());
        Tap("Ver vídeo");
        Assert.Equal(100, Db.GetCoins());
    }

    [Fact]
    public void J23_DelayedPlatinumCheckAwardsItFourSecondsLater()
    {
        // Ids 2 through 18, from Range(2, 17), are done, leaving only platinum;
        // esperarParaComprobarPlatino awards it after four seconds, so it is missing at 3.9 s and
        // present at 4.1 s.
        Done(Enumerable.Range(2, 17).ToArray());
        Load("MainEscena");
        Find<LogroPlatino>("Scripts").esperarParaComprobarPlatino();
        Player.Wait(3.9f);
        Assert.False(Db.GetLogroIsDone(1));
        Player.Wait(0.2f);
        Assert.True(Db.GetLogroIsDone(1));
        Assert.Equal(Db.GetLogro(1).Name, Player.Text("nombreLogro"));
    }
}
