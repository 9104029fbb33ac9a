using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tracks the coin and enemy-kill trophies during a run. Progress lives in static fields and
/// reaches the database only through guardarDatos; completion is written at once through
/// SetLogroDone.
/// </summary>
public class ManagerLogrosInGame : MonoBehaviour
{
    /// <summary>
    /// Shared by every static method here, so it is built once when the class is first used, before
    /// any Awake.
    /// </summary>
    static DataService db= new DataService("1.db");
    private static Logro logro500monedas;
    private static Logro logro4000monedas;
    private static Logro logro10000monedas;
    private static Logro logro500enemigos;
    private static Logro logro1000enemigos;
    private static Logro logro3000enemigos;

    public static Text textoLogro;
    public static Image imgLogro;
    public static Sprite[] ImagenesLogros;
    public static Animator animacionLogro;

    /// <summary>
    /// Set in Awake so the static methods can start coroutines. DoCoroutine fails if no instance
    /// has woken in the scene.
    /// </summary>
    public static ManagerLogrosInGame instance;
    void Awake()
    {
        instance = this;
        // Must run before any anhadirMoneda or anhadirEnemigo call, since those read the loaded
        // Logro objects.
        recuperarDatos();
        // The lookups by name require these objects to exist and be active in the scene when Awake
        // runs.
        textoLogro = GameObject.Find("nombreLogro").GetComponent<Text>();
        imgLogro = GameObject.Find("ImageLogro").GetComponent<Image>();
        animacionLogro = GameObject.Find("PanelLogro").GetComponent<Animator>();
    }

    //En Awake recuperaremos los datos necesarios
    public static void recuperarDatos(){
        logro500monedas = db.GetLogro(5);//con id 5
        logro4000monedas =  db.GetLogro(6);//con id 6
        logro10000monedas =  db.GetLogro(7);//con id 7
        logro500enemigos = db.GetLogro(14);//con id 14
        logro1000enemigos = db.GetLogro(15);//con id 15
        logro3000enemigos = db.GetLogro(16);//con id 16
    }

    //Durante el juego se llamara a este método cada vuelta del update del player
    public static void anhadirMoneda(int cantidad){
        // Progress only ever grows while under the limit. Once it reaches or passes it, later
        // calls change nothing.
        if(logro500monedas.Progress < 500){//Si el progreso no es el maximo
            logro500monedas.Progress += cantidad;//progreso en las monedas recogidas
            // Reaching or jumping past 500, for example 498 + 5 = 503, completes it.
            if(logro500monedas.Progress >= 500 && !logro500monedas.Done){//Si alcanza el maximo
                logro500monedas.Done = true;//hecho
                db.SetLogroDone(5);//marcamos el hecho en la base de datos
                ejecutarAnimacionLogro(logro500monedas);//ponemos el nombre del logro en panel animado y rachas en el color que toque
            }
        }
        if(logro4000monedas.Progress < 4000){//Si el progreso no es el maximo
            logro4000monedas.Progress += cantidad;//progreso en las monedas recogidas
            if(logro4000monedas.Progress >= 4000 && !logro4000monedas.Done){//Si alcanza el maximo
                logro4000monedas.Done = true;//hecho
                db.SetLogroDone(6);//marcamos el hecho en la base de datos
                ejecutarAnimacionLogro(logro4000monedas);//ponemos el nombre del logro en panel animado y rachas en el color que toque
            }
        }
        if(logro10000monedas.Progress  < 10000){//Si el progreso no es el maximo
            logro10000monedas.Progress += cantidad;//progreso en las monedas recogidas
            if(logro10000monedas.Progress >= 10000 && !logro10000monedas.Done){//Si alcanza el maximo
                logro10000monedas.Done = true;//hecho
                db.SetLogroDone(7);//marcamos el hecho en la base de datos
                ejecutarAnimacionLogro(logro10000monedas);//ponemos el nombre del logro en panel animado y rachas en el color que toque
            }
        }
    }

    //Durante el juego se llamara a este método cada vuelta del update del player
    public static void anhadirEnemigo(){
        // Each call counts one kill toward all three kill trophies at once.
        if(logro500enemigos.Progress < 500){//Si el progreso no es el maximo
            logro500enemigos.Progress += 1;//progreso en 1
            // The Done check keeps the banner from firing again if stored progress is reset while
            // the trophy is already marked done.
            if(logro500enemigos.Progress == 500 && !logro500enemigos.Done){//Si alcanza el maximo
                logro500enemigos.Done = true;//hecho
                db.SetLogroDone(14);//marcamos el hecho en la base de datos
                ejecutarAnimacionLogro(logro500enemigos);//ponemos el nombre del logro en panel animado y rachas en el color que toque
            }
        }
        if(logro1000enemigos.Progress < 1000){//Si el progreso no es el maximo
            logro1000enemigos.Progress += 1;//progreso en 1
            if(logro1000enemigos.Progress == 1000 && !logro1000enemigos.Done){//Si alcanza el maximo
                logro1000enemigos.Done = true;//hecho
                db.SetLogroDone(15);//marcamos el hecho en la base de datos
                ejecutarAnimacionLogro(logro1000enemigos);//ponemos el nombre del logro en panel animado y rachas en el color que toque
            }
        }
        if(logro3000enemigos.Progress < 3000){//Si el progreso no es el maximo
            logro3000enemigos.Progress +=1;//progreso en 1
            if(logro3000enemigos.Progress == 3000 && !logro3000enemigos.Done){//Si alcanza el maximo
                logro3000enemigos.Done = true;//hecho
                db.SetLogroDone(16);//marcamos el hecho en la base de datos
                ejecutarAnimacionLogro(logro3000enemigos);//ponemos el nombre del logro en panel animado y rachas en el color que toque
            }
        }
    }

    //Cuando el juego se pausa guardamos los datos
    public static void guardarDatos(){
        // The ids must match those used in recuperarDatos. Any progress gained after the last call
        // here is not stored.
        db.UpdateLogro(5,logro500monedas.Progress);
        db.UpdateLogro(6,logro4000monedas.Progress);
        db.UpdateLogro(7,logro10000monedas.Progress);
        db.UpdateLogro(14,logro500enemigos.Progress);
        db.UpdateLogro(15,logro1000enemigos.Progress);
        db.UpdateLogro(16,logro3000enemigos.Progress);
    }

    //Ponemos el nombre del trofeo desbloqueado y sus rachas en el color que toque en su animación
    private static void ejecutarAnimacionLogro(Logro logro){
        textoLogro.text = logro.Name;
        // A Tipe outside 0 to 3 leaves the previous sprite in place.
        switch(logro.Tipe){
            case 0://bronce
                imgLogro.sprite = Resources.Load<Sprite>("bronce"); 
                break;
            case 1://plata 
                imgLogro.sprite = Resources.Load<Sprite>("plata");
                break;
            case 2://oro   
                imgLogro.sprite = Resources.Load<Sprite>("oro");
                break;
            case 3://platino 
                imgLogro.sprite = Resources.Load<Sprite>("platino2");
                break;                                  
        }
        animacionLogro.SetTrigger("isLogro");//Comienza la animación
        ReproducirSonidoLogro.reproducirSonido();
        // Every unlock starts its own delayed platinum check, so two unlocks close together give
        // two checks, each one six seconds after its own unlock.
        DoCoroutine();//Esperamos 6 segundos y comprobamos el trofeo de platino
    }

    //Usamos la instancia para StartCoroutine porque este método es estático
    public static void DoCoroutine() 
    {
        instance.StartCoroutine (Platino());
    }

    //Comprobamos si con este último logro completaríamos todos y obtenemos el trofeo de platino
    //Han de pasar 6 segundos para que no juegen las dos animaciones de logros a la vez y den error.
    public static IEnumerator Platino(){
        // Waits for the first banner to play out before a second one can start.
        yield return new WaitForSeconds(6);
        // Uses a new connection instead of db, so it reads what the database holds at that moment,
        // including completions written by other classes.
        DataService ds = new DataService("1.db");
        Logro logroPlatino = ds.GetLogro(1); //con id 1
        //Si no esta hecho
        if(!logroPlatino.Done && ds.countLogros()==17){//Si no esta hecho y el número de los hechos es 17
                logroPlatino.Done = true;
                ds.SetLogroDone(1);//marcamos el hecho en la base de datos
                textoLogro.text = logroPlatino.Name;//ponemos el nombre del logro en panel animado y rachas en el color que toque
                switch(logroPlatino.Tipe){
                case 0://bronce
                    imgLogro.sprite = Resources.Load<Sprite>("bronce"); 
                    break;
                case 1://plata 
                    imgLogro.sprite = Resources.Load<Sprite>("plata");
                    break;
                case 2://oro   
                    imgLogro.sprite = Resources.Load<Sprite>("oro");
                    break;
                case 3://platino 
                    imgLogro.sprite = Resources.Load<Sprite>("platino2");
                    break;                                  
            }
            animacionLogro.SetTrigger("isLogro");//Comienza la animación
            ReproducirSonidoLogro.reproducirSonido();
        }
    }
}
