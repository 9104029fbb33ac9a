/*
 * Holds the UI references of one shop row plus its item id; both list builders fill it and store
 * the id through setIdAtuendo.
 */
using UnityEngine;
using UnityEngine.UI;

public class ListItemControllerAtuendo : MonoBehaviour
{
    public Image icono;
    public Text nombre;
    public Text precio;
    public Image moneda;
    public Text lblComprado;

    private int idAtuendo; 

    public void setIdAtuendo(int idAtuendo)
    {
        this.idAtuendo = idAtuendo;
    }

    public int getIdAtuendo()
    {
        return this.idAtuendo;
    }
}
