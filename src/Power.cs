using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A health book. Touching it restores full health and advances trophy 13, which counts books
/// collected.
/// </summary>
public class Power : MonoBehaviour
{
    private GameObject player;
    private PlayerHealth playerHealth;

    //Consigue de logros
    private Text textoLogro;
    private Image imgLogro;
    public Sprite[] ImagenesLogros;
    private Animator animacionLogro;
    
    // Start is called before the first frame update
    void Start()
    {
        animacionLogro = GameObject.Find("PanelLogro").GetComponent<Animator>();
        textoLogro = GameObject.Find("nombreLogro").GetComponent<Text>();
        imgLogro = GameObject.Find("ImageLogro").GetComponent<Image>();
        player = GameObject.FindGameObjectWithTag("Player");
        playerHealth = player.GetComponent<PlayerHealth>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" )
        {
            DataService ds = new DataService("1.db");
            // Sets health to the maximum no matter how much was lost.
            playerHealth.health = playerHealth.maxHealth;
            playerHealth.healthSlider.value = playerHealth.health;
            
            //Comprobamos Logros recogidos
            if(ds.GetLogro(13).Progress<20){
                ds.UpdateLogroUnit(13);//aumentamos el logro de libros recogidos durante las partidas
            }
            // Moves the book out of play instead of destroying it at once, so the coroutine on
            // this object can keep running.
            gameObject.transform.position = new Vector3(0,-10,0);
            comprobarLogroLibro(ds);
        }
    }

    //Si el logro esta completado se destruye, si no lo esta realizamos animación de panel logro.
    void comprobarLogroLibro(DataService ds){
        Logro logroLibro = ds.GetLogro(13);
        // Awards the trophy only when progress equals Total, and only once, because of the Done
        // flag.
        if(!logroLibro.Done && logroLibro.Progress == logroLibro.Total)//Si no esta hecho
        {
            logroLibro.Done = true;
            ds.SetLogroDone(13);//marcamos el hecho en la base de datos
            textoLogro.text = logroLibro.Name;//ponemos el nombre del logro en panel animado y rachas en el color que toque
            switch(logroLibro.Tipe){
                case 0://bronce
                    imgLogro.sprite = ImagenesLogros[0]; 
                    break;
                case 1://plata 
                    imgLogro.sprite = ImagenesLogros[1];
                    break;
                case 2://oro   
                    imgLogro.sprite = ImagenesLogros[2];
                    break;
                case 3://platino 
                    imgLogro.sprite = ImagenesLogros[3];
                    break;                                  
            }
            animacionLogro.SetTrigger("isLogro");//Comienza la animación
            ReproducirSonidoLogro.reproducirSonido();
            StartCoroutine(ComprobarPlatino());//Comprobamos si con este logro completaríamos todos y obtenemos el trofeo de platino
        }
        else{
            // With no trophy to show, the book is removed at once.
            Destroy(gameObject);//Si el logro ya estaba completado, no realiza la animación de logro
        }
    }
    //Comprobamos si con este último logro completaríamos todos y obtenemos el trofeo de platino
    private IEnumerator ComprobarPlatino(){
        // The book stays out of play for four seconds so its banner can finish before a platinum
        // banner starts.
        yield return new WaitForSeconds(4);
        // Destroy takes effect at the end of the frame, so the rest of this step still runs.
        Destroy(this.gameObject);//Destruimos el libro para que no juegen las dos animaciones de logros a la vez y den error.
        DataService ds = new DataService("1.db");
        Logro logroPlatino = ds.GetLogro(1); //con id 1
        //Si no esta hecho
        if(!logroPlatino.Done && ds.countLogros()==17){//Si no esta hecho y el número de los hechos es el total-1, sin contar el de platino, son 17.
                logroPlatino.Done = true;
                ds.SetLogroDone(1);//marcamos el hecho en la base de datos
                textoLogro.text = logroPlatino.Name;//ponemos el nombre del logro en panel animado y rachas en el color que toque
                switch(logroPlatino.Tipe){
                    case 0://bronce
                        imgLogro.sprite = ImagenesLogros[0]; 
                        break;
                    case 1://plata 
                        imgLogro.sprite = ImagenesLogros[1];
                        break;
                    case 2://oro   
                        imgLogro.sprite = ImagenesLogros[2];
                        break;
                    case 3://platino 
                        imgLogro.sprite = ImagenesLogros[3];
                        break;                                  
                }
            animacionLogro.SetTrigger("isLogro");//Comienza la animación
            ReproducirSonidoLogro.reproducirSonido();
        }

    }
}
