/*
 * Fills a shop list with one row per weapon from DataService, skipping id 9. Each row is built
 * from ListItemPrefab through its ListItemControllerAtuendo component. Ids 2, 8 and 10 get a
 * render loaded from Resources, and owned weapons show the bought label instead of price and coin.
 * The owned weapon whose id matches the Saha record's IdWeapon reads "Equipado!".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Arma
{

    public Sprite icono;
    public string nombre;
    public int precio;

    public Arma(Sprite icono, string nombre, int precio)
    {
        this.icono = icono;
        this.nombre = nombre;
        this.precio = precio;
    }

    
}



public class ListControllerArma : MonoBehaviour
{
    public Sprite[] ImagenesArmas;
    public GameObject ContentPanel;
    public GameObject ListItemPrefab;

    List<Objeto> Armas;

    private void Start()
    {
        DataService ds = new DataService("1.db");

        Armas = ds.GetWeapons();
 
        foreach (Objeto item in Armas)
        {
            if (item.Id != 9)
            {
                GameObject newItem = Instantiate(ListItemPrefab);
                ListItemControllerAtuendo controller = newItem.GetComponent<ListItemControllerAtuendo>();

                // Ids without a case keep the prefab's default icon.
                switch (item.Id)
                {
                    case 2:
                        controller.icono.sprite = Resources.Load<Sprite>("Renders/Render_Palo");
                        break;
                    case 8:
                        controller.icono.sprite = Resources.Load<Sprite>("Renders/Render_Escoba");
                        break;
                    case 10:
                        controller.icono.sprite = Resources.Load<Sprite>("Renders/Render_Baston");
                        break;
                }
                controller.nombre.text = item.Name;
                controller.setIdAtuendo(item.Id);
                // The bought label starts hidden so unowned rows show only their price.
                controller.lblComprado.enabled = false;

                if (item.Owned)
                {
                    controller.precio.enabled = false;
                    controller.moneda.enabled = false;
                    controller.lblComprado.enabled = true;

                    if (item.Id == ds.GetSaha().IdWeapon)
                    {
                        controller.lblComprado.text = "Equipado!";
                    }

                }
                else
                {
                    controller.precio.text = item.Price.ToString();
                }



                // SetParent keeps the world transform by default, which can change the row's local
                // scale under a scaled Canvas; resetting localScale to one restores the prefab
                // size.
                newItem.transform.SetParent(ContentPanel.transform);
                newItem.transform.localScale = Vector3.one;

                
            }
        }
    }
}
