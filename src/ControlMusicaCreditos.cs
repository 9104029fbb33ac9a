using UnityEngine;

public class ControlMusicaCreditos : MonoBehaviour
{
    public AudioSource musicaCreditos;
    /// <summary>
    /// The field is set up in Start: Unity doesn't let a field initializer read the data path.
    /// </summary>
    private DataService db;

    // Comprueba si la música de la escena esta activada o no
    void Start()
    {
        db = new DataService("1.db");
        // Stops the music when the setting is off. If it is on, the source keeps its own play
        // setting.
        bool musicaDisponible = db.getMusic();
        if (!musicaDisponible)
        {
            musicaCreditos.Stop();
        }
    }
}
