using UnityEngine;

public class ReproducirSonidoLogro : MonoBehaviour
{
    /// <summary>
    /// Looks up the AudioSource by name on every call, so an object named AudioLogro must exist in
    /// the current scene.
    /// </summary>
    public static void reproducirSonido()//Comprobamos si esta habilitado el sonido
    {
        AudioSource sonidoLogro = GameObject.Find("AudioLogro").GetComponent<AudioSource>();
        DataService ds = new DataService("1.db");
        // Reads the setting on each call, so a change to the sound option applies at once.
        bool isSound = ds.getSound();
        if(isSound)//Si el sonido esta habilitado
        {
             sonidoLogro.Play();//Reproducimos sonido
        }

    }
}
