/*
 * Confirms a weapon purchase using the hidden texts that ComprarSeleccionarArma filled in. Coins
 * and price are compared; a shortfall swaps the confirm panel for a message panel. Otherwise the
 * item is marked owned, its price is deducted and the inventory scene reloads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CompraArma : MonoBehaviour
{
    //UI
    public GameObject panelComprarlo;
    public GameObject panelMonedasInsuficientes;
    public Text lblTextoMonedasInsuficientes;
    public Text HideIdSeleccionado;
    public Text HidePrecioObjeto;
    public Text HideMonedasTotales;
    public Text HideNombreObjeto;
    public void comprarArma()
    {
        // The check is a strict less-than, so exactly enough coins still buys: 150 coins against a
        // price of 150 goes to the else branch.
        if (int.Parse(HideMonedasTotales.text) < int.Parse(HidePrecioObjeto.text))
        {
            Debug.Log(HideNombreObjeto.text + HideIdSeleccionado);
            panelComprarlo.SetActive(false);
            lblTextoMonedasInsuficientes.text = "No tienes suficientes monedas para comprar " + HideNombreObjeto.text;
            panelMonedasInsuficientes.SetActive(true);
        }
        else
        {
            Debug.Log(HideNombreObjeto.text + HideIdSeleccionado.text);
            DataService db = new DataService("1.db");
            // Ownership is recorded before the coins are deducted; both writes open their own
            // DataService call on the same database.
            db.OwnObject(int.Parse(HideIdSeleccionado.text));

            // The price is negated so the same UpdateCoins call that adds coins also deducts them:
            // a price of 150 becomes UpdateCoins(-150).
            db.UpdateCoins(int.Parse(HidePrecioObjeto.text) * -1);
            panelComprarlo.SetActive(false);
            // The outfit purchase passes 9 here instead of 10, and both purchase paths share the
            // call with 11.
            db.UpdateLogroUnit(10);
            db.UpdateLogroUnit(11);
            SceneManager.LoadScene("InventarioEscena");


        }
    }





}
