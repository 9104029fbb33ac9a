using UnityEngine;

public class ActualizarTextosLeidos : MonoBehaviour
{
    //Botón para actualizar el campo leer a falso y continuar jugando
    public void actualizarTextosLeidos()
    {
        DataService db = new DataService("1.db");
        // Clears the read flag through UpdateText(false), then lifts the pause that Time.timeScale
        // = 0 imposes.
        db.UpdateText(false);//alteramos los campos leer
        Time.timeScale = 1f;//reanudamos el juego
    }
}
