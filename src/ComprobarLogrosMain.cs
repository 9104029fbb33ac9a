/*
 * Checks on scene start whether the player's coins have reached 6000 and, if achievement 8 is
 * still open, marks it through DataService. It then fills the shared achievement panel with the
 * achievement's name and tier sprite, triggers the panel animation and plays the achievement
 * sound. Only after that unlock does it start a delayed check for achievement 1. That check
 * unlocks achievement 1 once countLogros reports 17 and reuses the same panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ComprobarLogrosMain : MonoBehaviour
{
    public Text textoLogro;
    public Image imgLogro;
    public Sprite[] ImagenesLogros;
    public Animator animacionLogro;

    // Start is called before the first frame update
    void Start()
    {
        DataService ds = new DataService("1.db");
        int coinsUsuario = ds.GetCoins();
        Logro logroCoins = ds.GetLogro(8);

        // Example: 5999 coins does nothing; 6000 or more unlocks achievement 8, but only while its
        // Done flag is still false.
        if (coinsUsuario >= 6000 && !logroCoins.Done)
        {
            logroCoins.Done = true;
            ds.UpdateLogro(8, 6000);
            textoLogro.text = logroCoins.Name;
            // Tipe picks the tier sprite by index, so ImagenesLogros needs at least four entries;
            // any other Tipe keeps whatever sprite the panel already had.
            switch (logroCoins.Tipe)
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

            StartCoroutine(ComprobarPlatino());
        }
    }


    IEnumerator ComprobarPlatino()
    {
        // Without this six-second wait, the platinum name and sprite would replace the coin
        // achievement's name and sprite on the same panel in the frame it was shown.
        yield return new WaitForSeconds(6);

        DataService ds = new DataService("1.db");

        Logro logroPlatino = ds.GetLogro(1);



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
