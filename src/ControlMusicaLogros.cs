using UnityEngine;

public class ControlMusicaLogros : MonoBehaviour
{
    public AudioSource musicaLogros;
    private DataService db = new DataService("1.db");

    // Comprueba si la música de la escena Logros esta activada o no
    void Start()
    {
        // Music is stopped only when it is turned off. Otherwise it is left as it is.
        bool musicaDisponible = db.getMusic();
        if(!musicaDisponible)
        {
            musicaLogros.Stop();
        }
    }
}
