using UnityEngine;
using UnityEngine.UI;

public class ObtenerPuntuacion : MonoBehaviour
{
    /// <summary>
    /// ID is not used in this class.
    /// </summary>
    private const int ID = 1;

    void Start()
    {
        obtenerPuntuacionesBD();
    }

    public void obtenerPuntuacionesBD()
    {
        DataService db = new DataService("1.db");
        //Cogemos el objeto del lblRecord que tenemos en la escena de Main.
        Text record = GameObject.Find("lblRecord").GetComponent<Text>();
        //Llamamos al método que saca la puntuación de la BBDD
        int puntObt = db.GetMaxScore();
        //Si el record es 0, no ha jugado ninguna partida, lo informamos
        if (puntObt == 0)
        {
            record.text = "Sin puntuación";
        }
        //En caso contrario, ponemos su record.
        else
        {
            // For example, 350 shows as "Tu Record: 350 ptos".
            record.text = "Tu Record: " + puntObt + " ptos";
        }
    }
}
