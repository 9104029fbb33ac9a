using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePause : MonoBehaviour
{
    // Guarda los logros y pone la Time.timeScale a 0 donde se bloquea la escena definitivamente, todos los objetos de la escena pausados.
    public void PauseGame()
    {
        // Saves the trophy progress before freezing time. This is the only place in this code
        // where that progress is stored.
        ManagerLogrosInGame.guardarDatos();
        // Time.timeScale at 0 stops WaitForSeconds, so the trophy coroutines wait until the game
        // resumes.
        Time.timeScale = 0f;//A 0 la escena esta parada
    }

     // Pone la Time.timeScale a 1 donde la escena vuelve a funcionar.
    public void ResumeGame()
    {
        Time.timeScale = 1f;//A 1 la escena esta en funcionamiento
    }
}
