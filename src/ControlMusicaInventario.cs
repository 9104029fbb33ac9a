/*
 * On start, loads the stored music and sound flags from 1.db and stops the inventory scene's music
 * when music is disabled.
 */
using UnityEngine;

public class ControlMusicaInventario : MonoBehaviour
{
    public AudioSource musicaInventario;
    private bool musicaDisponible;
    private bool sonidoDisponible;
    private DataService db;

    // Comprobar si la música está activada
    void Start()
    {
        db = new DataService("1.db");
        musicaDisponible = db.getMusic();
        sonidoDisponible = db.getSound();
        if (!musicaDisponible)
        {
            musicaInventario.Stop();
        }
    }
}
