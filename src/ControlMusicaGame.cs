/*
 * On start, reads the music and sound flags from 1.db and stops the game scene's music source when
 * music is turned off.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlMusicaGame : MonoBehaviour
{
    public AudioSource musicaGame;
    private bool musicaDisponible;
    private bool sonidoDisponible;
    private DataService db;

    // Cambia la música de escena si esta desabilitada
    void Start()
    {
        db = new DataService("1.db");
        musicaDisponible = db.getMusic();
        sonidoDisponible = db.getSound();
        if (!musicaDisponible)
        {
            musicaGame.Stop();
        }
    }
}
