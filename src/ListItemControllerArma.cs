/*
 * Holds the UI references of one weapon row plus its weapon id, which setIdArma stores and
 * getIdArma reads back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ListItemControllerArma : MonoBehaviour
{
    public Image icono;
    public Text nombre;
    public Text precio;
    public Image moneda;
    public Text lblComprado;

    private int idArma;

    public void setIdArma(int idArma)
    {
        this.idArma = idArma;
    }

    public int getIdArma()
    {
        return this.idArma;
    }
}
