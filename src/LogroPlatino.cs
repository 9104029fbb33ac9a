/*
 * Finds the achievement panel's text, image and animator by object name on Awake. When asked, it
 * waits four seconds and then checks achievement 1. If that achievement is still open and
 * countLogros returns 17, it is marked done and shown, with its tier sprite loaded from Resources
 * rather than from an Inspector array.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LogroPlatino : MonoBehaviour
{

    public Text textoLogro;
    public Image imgLogro;
    public Animator animacionLogro;

    void Awake()
    {
        // GameObject.Find only sees active objects, so these three objects must be active when
        // Awake runs, or GetComponent is called on null.
        textoLogro = GameObject.Find("nombreLogro").GetComponent<Text>();
        imgLogro = GameObject.Find("ImageLogro").GetComponent<Image>();
        animacionLogro = GameObject.Find("PanelLogro").GetComponent<Animator>();

    }

    public void esperarParaComprobarPlatino()
    {
        StartCoroutine(animacionPlatino());
    }

   IEnumerator animacionPlatino()
    {
        yield return new WaitForSeconds(4);
        Debug.Log("Entra en coroutine");
        DataService ds = new DataService("1.db");

        int logrosCompletados = ds.countLogros();

        Logro logroPlatino = ds.GetLogro(1);

        Debug.Log(ds.countLogros());

        if (!logroPlatino.Done && logrosCompletados == 17)
        {
            logroPlatino.Done = true;
            ds.SetLogroDone(1);
            textoLogro.text = logroPlatino.Name;
            switch (logroPlatino.Tipe)
            {
                case 0:
                    imgLogro.sprite = Resources.Load<Sprite>("bronce");
                    break;
                case 1:
                    imgLogro.sprite = Resources.Load<Sprite>("plata");
                    break;
                case 2:
                    imgLogro.sprite = Resources.Load<Sprite>("oro");
                    break;
                case 3:
                    imgLogro.sprite = Resources.Load<Sprite>("platino2");
                    break;
            }
            animacionLogro.SetTrigger("isLogro");
            ReproducirSonidoLogro.reproducirSonido();

        }
    }
}
