/*
 * Equips an owned weapon by writing the id held in a hidden text through DataService, then reloads
 * the inventory scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AdquirirArma : MonoBehaviour
{
    //UI
    public Text HideIdObjetoAdquirido;
    public void adquirirArma()
    {
        DataService db = new DataService("1.db");

        // int.Parse throws on empty or non-numeric text, so the selection step must fill this
        // first.
        db.UpdateWeapon(int.Parse(HideIdObjetoAdquirido.text));
        Debug.Log(HideIdObjetoAdquirido.text);

        SceneManager.LoadScene("InventarioEscena");
    }
}
