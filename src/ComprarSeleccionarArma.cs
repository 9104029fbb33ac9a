/*
 * Handles a tap on a list entry. It reads name, id, price and owned state from the
 * ListItemControllerAtuendo on the same object and copies them into hidden texts. CompraArma and
 * AdquirirArma later read those texts, so they act as shared state between the scripts. An owned
 * entry opens the equip panel and an unowned one opens the purchase confirmation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ComprarSeleccionarArma : MonoBehaviour
{
    ListItemControllerAtuendo item;
    //Parametros
    private string nombreElemento;
    public int precioArticulo;
    private int idElemento;
    private int monedasTotales;
    //UI
    public GameObject panelComprarlo;
    public GameObject panelAdquirirlo;
    public GameObject panelMonedasInsuficientes;
    public Text lblTextoAdquirirlo;
    public Text lblTextoComprarlo;
    public Text lblTextoMonedasInsuficientes;
    public Text cantidadMonedas;
    public Text HideIdSeleccionado;
    public Text HidePrecioObjeto;
    public Text HideMonedasTotales;
    public Text HideNombreObjeto;
    public Text HideIdObjetoAdquirido;
    public Button btnSiComprarloArma;
    public Button btnSiAdquirirloArma;
  

    public void comprarSeleccionarArma()
    {

        // The list item must sit on the same GameObject; if it is absent, GetComponent returns
        // null and the next line throws.
        item = this.GetComponent<ListItemControllerAtuendo>();
        nombreElemento = item.nombre.text;
        idElemento = item.getIdAtuendo();
        HideNombreObjeto.text = nombreElemento;
        Debug.Log(nombreElemento + idElemento);
        HideIdSeleccionado.text = idElemento.ToString();
        HideIdObjetoAdquirido.text = idElemento.ToString();


        // Price and coin parsing happens only for unowned entries, so an owned entry leaves
        // precioArticulo and HidePrecioObjeto with whatever the previous tap stored.
        if (item.lblComprado.enabled != true)
        {
            precioArticulo = int.Parse(item.precio.text);
            // Both texts must hold plain integers or int.Parse throws before any panel opens.
            monedasTotales = int.Parse(cantidadMonedas.text);

            HideIdSeleccionado.text = idElemento.ToString();
            HideMonedasTotales.text = cantidadMonedas.text;
            HidePrecioObjeto.text = precioArticulo.ToString();
            HideNombreObjeto.text = nombreElemento;
            HideIdObjetoAdquirido.text = idElemento.ToString();

        }

        // lblComprado being enabled is the owned flag: owned items get the equip prompt, others
        // the purchase prompt.
        if (item.lblComprado.enabled == true)
        {
            btnSiAdquirirloArma.gameObject.SetActive(true);
            lblTextoAdquirirlo.text = "¿Quieres equiparte " + nombreElemento + "?";
            panelAdquirirlo.SetActive(true);


        }
        else
        {
            btnSiComprarloArma.gameObject.SetActive(true);
            // For an item named Espada priced 120 this reads "¿Esta seguro de que quiere comprar
            // Espada por 120 monedas?".
            lblTextoComprarlo.text = "¿Esta seguro de que quiere comprar " + nombreElemento + " por " + precioArticulo + " monedas?";
            panelComprarlo.SetActive(true);


        }
    }



}
