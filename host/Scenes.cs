/*
 * Builds each scene in code and registers the builders by scene name in SceneManager.scenes, so
 * loading a name runs its builder. Register must run before the first LoadScene, as Program.Main
 * does. Obj, Label, Btn, Camera and Music create the objects. Popup makes the trophy pop-up and
 * returns its references in a dictionary. Wire copies that dictionary's entries into a script's
 * public fields by exact field name. Each scene builder adds its own entries to such a dictionary
 * before wiring the scripts that read them, and adds button listeners once the scripts that handle
 * them exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>What each scene file holds, built in code: the objects that the scripts find by name or
/// tag, the inspector references and the buttons' listeners.</summary>
public static partial class Scenes
{
    /// <summary>
    /// Each name maps to its builder; registering a name again replaces the earlier builder.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes["MainEscena"] = MainEscena;
        SceneManager.scenes["InventarioEscena"] = InventarioEscena;
        SceneManager.scenes["LogrosEscena"] = LogrosEscena;
        SceneManager.scenes["CreditosEscena"] = CreditosEscena;
        SceneManager.scenes["ComprasInAppEscena"] = ComprasInAppEscena;
        SceneManager.scenes["Game"] = Game;
    }

    /// <summary>
    /// Passing false to SetParent keeps local coordinates. The object is deactivated after
    /// parenting, so a child made with active false stays hidden even under an active parent.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.SetParent(parent.transform, false);
        if (!active) g.SetActive(false);
        return g;
    }

    /// <summary>
    /// With visible false only the Text component is disabled and the object stays active.
    /// Player.Texts and Screen skip it, which is how the inventory's hidden fields are held.
    /// </summary>
    static Text Label(GameObject parent, string name, string text, bool visible = true)
    {
        var label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        label.enabled = visible;
        return label;
    }

    /// <summary>
    /// Every button gets an Image, which the Player class's Visible check reads. A null label gives
    /// no child text, and a null onClick leaves the caller to add the listener once the handling
    /// script exists.
    /// </summary>
    static Button Btn(GameObject parent, string name, string label, UnityAction onClick)
    {
        var g = Obj(name, parent);
        g.AddComponent<Image>();
        var button = g.AddComponent<Button>();
        if (label != null) Label(g, "Text", label);
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// A 90 degree turn about x points the camera straight down.
    /// </summary>
    static void Camera(Vector3 position)
    {
        var camera = Obj("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.transform.position = position;
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
    }

    /// <summary>
    /// With playOnAwake set, the music starts as soon as the scene loads.
    /// </summary>
    static AudioSource Music(string name, GameObject parent = null)
    {
        var music = Obj(name, parent).AddComponent<AudioSource>();
        music.playOnAwake = true;
        return music;
    }

    /// <summary>
    /// Loads four sprites by name from Resources, keeping this order in the array.
    /// </summary>
    static Sprite[] Medals() => new[] { "bronce", "plata", "oro", "platino2" }.Select(Resources.Load<Sprite>).ToArray();

    /// <summary>The trophy pop-up, handed to the scripts that show it.</summary>
    static (Text nombre, Image imagen, Animator panel) TrophyPopup(GameObject canvas)
    {
        // The panel's Animator, the name text and the image are returned for the scripts that show
        // the pop-up.
        var panel = Obj("PanelLogro", canvas);
        var animator = panel.AddComponent<Animator>();
        var nombre = Label(panel, "nombreLogro", "");
        var imagen = Obj("ImageLogro", panel).AddComponent<Image>();
        Obj("AudioLogro", panel).AddComponent<AudioSource>();
        return (nombre, imagen, animator);
    }

    /// <summary>Sets the inspector fields that the script has, by name.</summary>
    static T Wire<T>(T script, Dictionary<string, object> references)
    {
        // GetFields with no arguments returns public fields only, static ones included, of the
        // compile-time type T. Names must match exactly. Fields with no entry keep their value,
        // and keys with no field are ignored. For example, refs["money"] set to the Money label
        // reaches any script with a public field named money. A value of the wrong type makes
        // SetValue throw.
        foreach (var field in typeof(T).GetFields())
            if (references.TryGetValue(field.Name, out var value)) field.SetValue(script, value);
        return script;
    }

    static Dictionary<string, object> Popup(GameObject canvas)
    {
        var (nombre, imagen, panel) = TrophyPopup(canvas);
        // A new dictionary on every call, so each scene gets its own pop-up objects, and callers
        // can add entries without affecting other scenes.
        return new Dictionary<string, object> { ["textoLogro"] = nombre, ["imgLogro"] = imagen, ["animacionLogro"] = panel, ["ImagenesLogros"] = Medals() };
    }

    static void MainEscena()
    {
        // The main menu: its camera and music come before the canvas and the scripts that find
        // labels by name.
        Camera(new Vector3(0, 10, 0));
        Music("MusicaFondoMain");
        var canvas = Obj("Canvas");
        Obj("FadeImage", canvas).AddComponent<Image>();
        Label(canvas, "lblRecord", "");
        Label(canvas, "lblCantidadMonedas", "0");
        var scripts = Obj("Scripts");
        scripts.AddComponent<Fade>();
        scripts.AddComponent<ObtenerPuntuacion>();
        scripts.AddComponent<ObtenerMonedas>();
        scripts.AddComponent<ExitApplication>();
        var nav = scripts.AddComponent<NavegacionEscenas>();
        var sonido = scripts.AddComponent<SilenciarActivarMusica>();
        // Each button is also stored on the script, so the script can change the button it was
        // tapped through.
        sonido.btnMusica = Btn(canvas, "btnMusica", "Música", sonido.cambiarEstadoMusica);
        sonido.btnSonidos = Btn(canvas, "btnSonidos", "Sonidos", sonido.cambiarEstadoSonidos);
        Btn(canvas, "btnJugar", "Jugar", nav.mainToJugar);
        Btn(canvas, "btnInventario", "Tienda", nav.mainToInventario);
        Btn(canvas, "btnLogros", "Logros", nav.mainToLogros);
        Btn(canvas, "btnCreditos", "Créditos", nav.mainToCreditos);
        // Wired with a fresh pop-up dictionary of its own.
        Wire(scripts.AddComponent<ComprobarLogrosMain>(), Popup(canvas));
        scripts.AddComponent<LogroPlatino>();
    }

    static void InventarioEscena()
    {
        Camera(new Vector3(0, 10, 0));
        var scripts = Obj("Scripts");
        scripts.AddComponent<ControlMusicaInventario>().musicaInventario = Music("Musica", scripts);
        var nav = scripts.AddComponent<NavegacionEscenas>();
        var canvas = Obj("Canvas");
        var monedas = Label(canvas, "lblCantidadMonedas", "0");
        // The coin label carries its own ObtenerMonedas script and is also handed to the shop
        // scripts as cantidadMonedas.
        monedas.gameObject.AddComponent<ObtenerMonedas>();
        var refs = Popup(canvas);
        refs["cantidadMonedas"] = monedas;
        // Disabled labels used as hidden fields that the shop scripts share through refs.
        foreach (var hidden in new[] { "HideIdSeleccionado", "HidePrecioObjeto", "HideMonedasTotales", "HideNombreObjeto", "HideIdObjetoAdquirido" })
            refs[hidden] = Label(canvas, hidden, "", visible: false);

        var atuendos = Obj("ListaAtuendos", canvas);
        var armas = Obj("ListaArmas", canvas);
        Btn(canvas, "btnVolver", "Volver", nav.inventarioToMain);
        Btn(canvas, "btnComprasInApp", "Comprar monedas", nav.InventarioToCompras);
        var menu = Obj("MenuLateral", canvas);
        menu.AddComponent<Animator>();
        var menuControl = menu.AddComponent<MenuControl>();
        Btn(canvas, "btnMenu", "Menú", menuControl.activar);
        Btn(menu, "btnCerrarMenu", "Cerrar", menuControl.desactivar);

        // Each confirmation panel starts hidden, and its No button only hides it again.
        var comprar = Obj("PanelComprarlo", canvas, active: false);
        refs["panelComprarlo"] = comprar;
        refs["lblTextoComprarlo"] = Label(comprar, "lblTextoComprarlo", "");
        Btn(comprar, "btnNoComprarlo", "No", () => comprar.SetActive(false));
        var adquirir = Obj("PanelAdquirirlo", canvas, active: false);
        refs["panelAdquirirlo"] = adquirir;
        refs["lblTextoAdquirirlo"] = Label(adquirir, "lblTextoAdquirirlo", "");
        Btn(adquirir, "btnNoAdquirirlo", "No", () => adquirir.SetActive(false));
        var insuficientes = Obj("PanelMonedasInsuficientes", canvas, active: false);
        refs["panelMonedasInsuficientes"] = insuficientes;
        refs["lblTextoMonedasInsuficientes"] = Label(insuficientes, "lblTextoMonedasInsuficientes", "");
        Btn(insuficientes, "btnAceptar", "Aceptar", () => insuficientes.SetActive(false));

        // The "Sí" for weapons lies over the one for outfits; the item scripts show or hide it.
        var siAtuendo = Wire(Btn(comprar, "btnSiComprarloAtuendo", "Sí", null).gameObject.AddComponent<CompraAtuendo>(), refs);
        // The listener is added here because the button was built with a null onClick before its
        // script existed.
        siAtuendo.GetComponent<Button>().onClick.AddListener(siAtuendo.comprarAtuendo);
        var siArma = Wire(Btn(comprar, "btnSiComprarloArma", "Sí", null).gameObject.AddComponent<CompraArma>(), refs);
        siArma.GetComponent<Button>().onClick.AddListener(siArma.comprarArma);
        var equiparAtuendo = Wire(Btn(adquirir, "btnSiAdquirirloAtuendo", "Sí", null).gameObject.AddComponent<AdquirirAtuendo>(), refs);
        equiparAtuendo.GetComponent<Button>().onClick.AddListener(equiparAtuendo.adquirirAtuendo);
        var equiparArma = Wire(Btn(adquirir, "btnSiAdquirirloArma", "Sí", null).gameObject.AddComponent<AdquirirArma>(), refs);
        equiparArma.GetComponent<Button>().onClick.AddListener(equiparArma.adquirirArma);
        // Added after the four Sí scripts are wired, so only the shop item scripts and list
        // controllers wired below receive these two buttons.
        refs["btnSiComprarloArma"] = siArma.GetComponent<Button>();
        refs["btnSiAdquirirloArma"] = equiparArma.GetComponent<Button>();

        // Each row prefab's script is wired with every entry gathered so far; a tap on the row
        // runs that script.
        var itemAtuendo = ShopItem("ItemAtuendo");
        var seleccionarAtuendo = Wire(itemAtuendo.AddComponent<ComprarSeleccionarAtuendo>(), refs);
        itemAtuendo.GetComponent<Button>().onClick.AddListener(seleccionarAtuendo.comprarSeleccionarAtuendo);
        var itemArma = ShopItem("ItemArma");
        var seleccionarArma = Wire(itemArma.AddComponent<ComprarSeleccionarArma>(), refs);
        itemArma.GetComponent<Button>().onClick.AddListener(seleccionarArma.comprarSeleccionarArma);

        // ContentPanel and ListItemPrefab are overwritten between the two Wire calls. Each list
        // controller therefore gets its own content object and row prefab, so this order must be
        // kept.
        refs["ContentPanel"] = Obj("Content", atuendos);
        refs["ListItemPrefab"] = itemAtuendo;
        Wire(atuendos.AddComponent<ListControllerAtuendo>(), refs);
        refs["ContentPanel"] = Obj("Content", armas);
        refs["ListItemPrefab"] = itemArma;
        Wire(armas.AddComponent<ListControllerArma>(), refs);
    }

    /// <summary>The prefab of one shop row; both lists use ListItemControllerAtuendo.</summary>
    static GameObject ShopItem(string name)
    {
        // The row starts with the Comprado label shown; the list scripts decide whether it stays.
        var item = EngineLoop.Prefab(name);
        item.AddComponent<Image>();
        item.AddComponent<Button>();
        var controller = item.AddComponent<ListItemControllerAtuendo>();
        controller.icono = Obj("Icono", item).AddComponent<Image>();
        controller.nombre = Label(item, "Nombre", "");
        controller.moneda = Obj("Moneda", item).AddComponent<Image>();
        controller.precio = Label(item, "Precio", "");
        controller.lblComprado = Label(item, "Comprado", "Comprado");
        return item;
    }

    static void LogrosEscena()
    {
        Camera(new Vector3(0, 10, 0));
        var scripts = Obj("Scripts");
        scripts.AddComponent<ControlMusicaLogros>().musicaLogros = Music("Musica", scripts);
        var canvas = Obj("Canvas");
        // The trophy row prefab, filled in for each trophy by ListControllerLogros.
        var item = EngineLoop.Prefab("ItemLogro");
        var controller = item.AddComponent<ListItemControllerLogros>();
        controller.icono = Obj("Icono", item).AddComponent<Image>();
        controller.nombre = Label(item, "Nombre", "");
        // The not-obtained image has a child text, so Screen shows "(sin conseguir)" while the
        // image is shown.
        controller.imgNoObtenigo = Obj("NoObtenido", item).AddComponent<Image>();
        Label(controller.imgNoObtenigo.gameObject, "Texto", "(sin conseguir)");
        var lista = scripts.AddComponent<ListControllerLogros>();
        lista.ImagenesLogros = Medals();
        lista.ContentPanel = Obj("Content", canvas);
        lista.ListItemPrefab = item;
        // The navigation script is created inline, since only this button uses it.
        Btn(canvas, "btnVolver", "Volver", scripts.AddComponent<NavegacionEscenas>().LogrosToMain);
    }

    static void CreditosEscena()
    {
        Camera(new Vector3(0, 10, 0));
        var scripts = Obj("Scripts");
        scripts.AddComponent<ControlMusicaCreditos>().musicaCreditos = Music("Musica", scripts);
        var canvas = Obj("Canvas");
        Label(canvas, "lblCreditos", "Créditos: diseño, programación, arte y música del equipo del juego");
        Btn(canvas, "btnVolver", "Volver", scripts.AddComponent<NavegacionEscenas>().creditosToMain);
    }

    static void ComprasInAppEscena()
    {
        // The coin shop: each button calls a Purchase or VerVideoReward method directly, with no
        // refs wiring.
        Camera(new Vector3(0, 10, 0));
        var scripts = Obj("Scripts");
        var nav = scripts.AddComponent<NavegacionEscenas>();
        var compras = scripts.AddComponent<Purchase>();
        var video = scripts.AddComponent<VerVideoReward>();
        var canvas = Obj("Canvas");
        // The coin count shown here is kept by its own ObtenerMonedas script.
        Label(canvas, "lblCantidadMonedas", "0").gameObject.AddComponent<ObtenerMonedas>();
        Btn(canvas, "btn200", "200 monedas", compras.BuyConsumable200);
        Btn(canvas, "btn700", "700 monedas", compras.BuyConsumable700);
        Btn(canvas, "btn1500", "1500 monedas", compras.BuyConsumable1500);
        Btn(canvas, "btnRestaurar", "Restaurar compras", compras.RestorePurchases);
        Btn(canvas, "btnVideo", "Ver vídeo", video.lanzarVideo);
        Btn(canvas, "btnVolver", "Volver", nav.ComprasToInventario);
    }
}
