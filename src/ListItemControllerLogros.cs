/*
 * References for one achievement row: icon, name and not-obtained overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class ListItemControllerLogros : MonoBehaviour
{
    public Image icono;
    public Text nombre;

    public Image imgNoObtenigo;
    
}
