using UnityEngine;
using UnityEngine.UI;

public class ObtenerMonedas : MonoBehaviour
{
    /// <summary>
    /// ID is not used in this class.
    /// </summary>
    private const int ID = 1;

    void Start()
    {
        obtenerMonedasBD();
    }

    public void obtenerMonedasBD()
    {
        DataService db = new DataService("1.db");
        //Cogemos el objeto del lblCantidadMonedas que tenemos en la escena de Main.
        Text cantMonedas = GameObject.Find("lblCantidadMonedas").GetComponent<Text>();
        //Llamamos al método que saca la cantidad de monedas de la BBDD
        int monedasObt = db.GetCoins();
        //Lo ponemos en la Pantalla de Main.
        cantMonedas.text = monedasObt.ToString();
    }

}
