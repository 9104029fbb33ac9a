using UnityEngine;

public class ControlMusicaLogros : MonoBehaviour
{
    public AudioSource musicaLogros;
    private DataService db;

    // Comprueba si la música de la escena Logros esta activada o no
    void Start()
    {
        db = new DataService("1.db");
        // Music is stopped only when it is turned off. Otherwise it is left as it is.
        bool musicaDisponible = db.getMusic();
        if(!musicaDisponible)
        {
            musicaLogros.Stop();
        }
    }
}
