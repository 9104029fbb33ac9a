/*
 * Builds the skin shop list the same way as the weapon list: one row per skin except id 7, renders
 * for ids 1 and 3 to 6, and "Equipado!" on the skin matching the Saha record's IdSkin. After the
 * list is built, it unlocks achievements 9 and 10 if their Progress equals Total and shows each on
 * the shared panel. Either unlock starts a chain of delayed checks: achievement 11 four seconds
 * later, then achievement 1 four seconds after that once countLogros returns 17. The chain starts
 * only from an unlock made in this Start, so if 9 and 10 were already done, this script never runs
 * the later checks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Atuendo
{

    public Sprite icono;
    public string nombre;
    public int precio;

    public Atuendo(Sprite icono, string nombre, int precio)
    {
        this.icono = icono;
        this.nombre = nombre;
        this.precio = precio;
    }

    
}

public class ListControllerAtuendo : MonoBehaviour
{
    public Sprite[] ImagenesAtuendos;
    public GameObject ContentPanel;
    public GameObject ListItemPrefab;

    /// <summary>
    /// These four references feed the achievement panel that every unlock in this script reuses;
    /// ImagenesLogros is indexed by Tipe 0 to 3.
    /// </summary>
    public Text textoLogro;
    public Image imgLogro;
    public Sprite[] ImagenesLogros;
    public Animator animacionLogro;

    List<Objeto> Atuendos;

    private void Start()
    {
        DataService ds = new DataService("1.db");

        Atuendos = ds.GetSkins();


        foreach (Objeto item in Atuendos)
        {
            if (item.Id != 7)
            {
                GameObject newItem = Instantiate(ListItemPrefab);
                ListItemControllerAtuendo controller = newItem.GetComponent<ListItemControllerAtuendo>();

                switch (item.Id)
                {
                    case 1:
                        controller.icono.sprite = Resources.Load<Sprite>("Renders/Skin_Bosque");
                        break;
                    case 3:
                        controller.icono.sprite = Resources.Load<Sprite>("Renders/Skin_Fuego");
                        break;
                    case 4:
                        controller.icono.sprite = Resources.Load<Sprite>("Renders/Skin_Pureza");
                        break;
                    case 5:
                        controller.icono.sprite = Resources.Load<Sprite>("Renders/Skin_Agua");
                        break;
                    case 6:
                        controller.icono.sprite = Resources.Load<Sprite>("Renders/Skin_Maid");
                        break;
                }
                controller.nombre.text = item.Name;
                controller.setIdAtuendo(item.Id);
                controller.lblComprado.enabled = false;

                // Owned skins swap price and coin for the bought label; unowned skins show their
                // Price.
                if (item.Owned)
                {
                    controller.precio.enabled = false;
                    controller.moneda.enabled = false;
                    controller.lblComprado.enabled = true;

                    if (item.Id == ds.GetSaha().IdSkin)
                    {
                        controller.lblComprado.text = "Equipado!";
                    }
                }
                else
                {
                    controller.precio.text = item.Price.ToString();
                }



                // The scale is reset here for the same reason as in the weapon list, since
                // SetParent keeps the world transform.
                newItem.transform.SetParent(ContentPanel.transform);
                newItem.transform.localScale = Vector3.one;

            }

        }

       

        Logro logroAtuendos = ds.GetLogro(9);

        Logro logroArmas = ds.GetLogro(10);
        

        // This unlocks only when Progress equals Total exactly and Done is still false, so an
        // achievement that is already unlocked is not shown again.
        if (!logroAtuendos.Done && logroAtuendos.Progress == logroAtuendos.Total )
        {
            logroAtuendos.Done = true;
            ds.SetLogroDone(9);
            textoLogro.text = logroAtuendos.Name;
            switch (logroAtuendos.Tipe)
            {
                case 0:
                    imgLogro.sprite = ImagenesLogros[0];
                    break;
                case 1:
                    imgLogro.sprite = ImagenesLogros[1];
                    break;
                case 2:
                    imgLogro.sprite = ImagenesLogros[2];
                    break;
                case 3:
                    imgLogro.sprite = ImagenesLogros[3];
                    break;
            }
            animacionLogro.SetTrigger("isLogro");
            ReproducirSonidoLogro.reproducirSonido();

            StartCoroutine(ComprobarTodosItems());
        }

        // If 9 and 10 both qualify in one Start, both are marked done, the panel ends with this
        // one's name and sprite, and ComprobarTodosItems is started twice.
        if (!logroArmas.Done && logroArmas.Progress == logroArmas.Total)
        {
            logroArmas.Done = true;
            ds.SetLogroDone(10);
            textoLogro.text = logroArmas.Name;
            switch (logroArmas.Tipe)
            {
                case 0:
                    imgLogro.sprite = ImagenesLogros[0];
                    break;
                case 1:
                    imgLogro.sprite = ImagenesLogros[1];
                    break;
                case 2:
                    imgLogro.sprite = ImagenesLogros[2];
                    break;
                case 3:
                    imgLogro.sprite = ImagenesLogros[3];
                    break;
            }
            animacionLogro.SetTrigger("isLogro");
            ReproducirSonidoLogro.reproducirSonido();

            StartCoroutine(ComprobarTodosItems());
            
        }





    }

    //con esta corutina, esperamos 4 segundos a que la acción anterior de comprobar acabe y comprobamos
    //que este logro se ha conseguido.
    IEnumerator ComprobarTodosItems()
    {
        yield return new WaitForSeconds(4);

        // A fresh DataService reads achievement 11 after the earlier unlocks have been written
        // through SetLogroDone.
        DataService ds = new DataService("1.db");
        Logro logroAllInventario = ds.GetLogro(11);

        if (!logroAllInventario.Done && logroAllInventario.Progress == logroAllInventario.Total)
        {
            logroAllInventario.Done = true;
            ds.SetLogroDone(11);
            textoLogro.text = logroAllInventario.Name;
            switch (logroAllInventario.Tipe)
            {
                case 0:
                    imgLogro.sprite = ImagenesLogros[0];
                    break;
                case 1:
                    imgLogro.sprite = ImagenesLogros[1];
                    break;
                case 2:
                    imgLogro.sprite = ImagenesLogros[2];
                    break;
                case 3:
                    imgLogro.sprite = ImagenesLogros[3];
                    break;
            }
            animacionLogro.SetTrigger("isLogro");
            ReproducirSonidoLogro.reproducirSonido();

            //esperamos 4 segundos a que se muestre el final logro para evitar el solapamiento con el logro platino
            StartCoroutine(ComprobarPlatino());
        }
    }

    IEnumerator ComprobarPlatino()
    {
        // Counting from Start, this check runs about eight seconds in: four seconds in
        // ComprobarTodosItems plus four seconds here.
        yield return new WaitForSeconds(4);

        DataService ds = new DataService("1.db");

        Logro logroPlatino = ds.GetLogro(1);

        

        // countLogros must return exactly 17; achievement 1 is then marked done and shown using
        // the same tier-sprite switch.
        if (!logroPlatino.Done && ds.countLogros() == 17)
        {
            logroPlatino.Done = true;
            ds.SetLogroDone(1);
            textoLogro.text = logroPlatino.Name;
            switch (logroPlatino.Tipe)
            {
                case 0:
                    imgLogro.sprite = ImagenesLogros[0];
                    break;
                case 1:
                    imgLogro.sprite = ImagenesLogros[1];
                    break;
                case 2:
                    imgLogro.sprite = ImagenesLogros[2];
                    break;
                case 3:
                    imgLogro.sprite = ImagenesLogros[3];
                    break;
            }
            animacionLogro.SetTrigger("isLogro");
            ReproducirSonidoLogro.reproducirSonido();
        }

        
    }
}
