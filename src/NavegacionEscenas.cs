using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NavegacionEscenas : MonoBehaviour
{
    public Text money;
    //Botón de la escena main que le lleva a Creditos
    public void mainToCreditos()
    {
        SceneManager.LoadScene("CreditosEscena");
    }
    //Botón de la escena main que le lleva a Inventario
    public void mainToInventario()
    {
        SceneManager.LoadScene("InventarioEscena");
    }
    //Botón de la escena Inventario que le lleva a Main
    public void inventarioToMain()
    {
        SceneManager.LoadScene("MainEscena");
    }
    //Botón de la escena Creditos que le lleva a Main
    public void creditosToMain()
    {
        SceneManager.LoadScene("MainEscena");
    }
    //Botón de la escena main que le lleva a el juego
    public void mainToJugar()
    {
        // Hides the game-over panel before the reload. GameObject.Find only finds active objects.
        if (GameObject.Find("PanelGameOver") != null)
        {
            GameObject.Find("PanelGameOver").SetActive(false);
        }
        SceneManager.LoadScene("Game");
        // Runs after LoadScene is called. The scene switch happens at the end of the frame, so
        // this line still runs.
        VideoRewardGame.yaVistoVideo = false;
    }
    //Botón de la escena del juego que le lleva a Main, en caso que haya muerto o no también
    //recoge las monedas que haya ganado en la partida
    public void jugarToMain(bool isGameOver)
    {
        // Coins are stored only when the player leaves without dying. After a death the coins from
        // this run are not added.
        if (!isGameOver)
        {
            DataService db = new DataService("1.db");
            // The amount comes from the money text, so that label must hold a plain whole number.
            db.UpdateCoins(int.Parse(money.text));//Actualiza las monedas ganadas
        }
        SceneManager.LoadScene("MainEscena");
    }
    //Botón de la escena Main que le lleva a Logros
    public void mainToLogros()
    {
        SceneManager.LoadScene("LogrosEscena");
    }
    //Botón de la escena Logros que le lleva a Main
    public void LogrosToMain()
    {
        SceneManager.LoadScene("MainEscena");
    }
    //Botón de la escena Inventario que le lleva a Compras
    public void InventarioToCompras()
    {
        SceneManager.LoadScene("ComprasInAppEscena");
    }
    //Botón de la escena Compras que le lleva a Inventario
    public void ComprasToInventario()
    {
        SceneManager.LoadScene("InventarioEscena");
    }
}
