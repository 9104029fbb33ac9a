/*
 * Lists every achievement returned by DataService.GetLogros as a row in ContentPanel. Each row
 * shows a tier icon chosen by Tipe, the achievement's name, and a not-obtained overlay that is
 * visible only while Done is false.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LogroFila
{

    public Sprite icono;
    public string nombre;

    public LogroFila(Sprite icono, string nombre)
    {
        this.icono = icono;
        this.nombre = nombre;
    }
}

public class ListControllerLogros : MonoBehaviour
{
    public Sprite[] ImagenesLogros;
    public GameObject ContentPanel;
    public GameObject ListItemPrefab;

    List<Logro> Logros;

    private void Start()
    {

        DataService ds = new DataService("1.db");
        
        Logros = ds.GetLogros();

        foreach (Logro item in Logros)
        {
            GameObject newItem = Instantiate(ListItemPrefab);

            ListItemControllerLogros controller = newItem.GetComponent<ListItemControllerLogros>();

            // ImagenesLogros needs four sprites for Tipe 0 to 3; any other Tipe leaves the
            // prefab's icon.
            switch (item.Tipe)
            {
                case 0:
                    controller.icono.sprite = ImagenesLogros[0];
                    break;
                case 1:
                    controller.icono.sprite = ImagenesLogros[1];
                    break;
                case 2:
                    controller.icono.sprite = ImagenesLogros[2];
                    break;
                case 3:
                    controller.icono.sprite = ImagenesLogros[3];
                    break;
            }

            controller.nombre.text = item.Name;

            if (item.Done)
            {
                // The overlay is set in both branches, so a prefab saved with it either active or
                // inactive still displays correctly.
                controller.imgNoObtenigo.gameObject.SetActive(false);
            }
            else
            {
                controller.imgNoObtenigo.gameObject.SetActive(true);
            }
            

            

            // localScale is reset because SetParent keeps the world scale by default.
            newItem.transform.SetParent(ContentPanel.transform);
            newItem.transform.localScale = Vector3.one;
               
        }
    }
}
