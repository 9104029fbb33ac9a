using UnityEngine;

public class ControlMusicaCreditos : MonoBehaviour
{
    public AudioSource musicaCreditos;
    /// <summary>
    /// The field is set up when the component is created, before Start runs.
    /// </summary>
    private DataService db = new DataService("1.db");

    // Comprueba si la música de la escena esta activada o no
    void Start()
    {
        // Stops the music when the setting is off. If it is on, the source keeps its own play
        // setting.
        bool musicaDisponible = db.getMusic();
        if (!musicaDisponible)
        {
            musicaCreditos.Stop();
        }
    }
}
