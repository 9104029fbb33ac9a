using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

//Clase para elegir el enemigo que se va a instanciar
public class EnemyManager : MonoBehaviour
{
    public GameObject player;
    public PlayerHealth playerHealth;
    public GameObject spider;
    public GameObject bat;
    public GameObject spiderBoss;
    public GameObject ghostBoss;
    EnemyAttack enemyAttack;
    EnemyAttack enemyAttackBat;

    public int maxPerLevel = 10;
    public float speedOfSpawn = 2f;
    public Transform[] spawnPoints;
    public Transform[] spawnPointsSecond;
    public Transform spawnPlayer;
    private GameObject contenedorEnemigosGO;

    public int maxHealth = 5;
    public double attackDamage = 2.5;
    public double attackBoss = 7.5;

    private int numLevel = 1;

    public int countLevel;
    private bool start;

    private bool isSpiderBoss;
    private bool isBoss;
    public Image fadeMap;
    public Text level;
    private bool cambio;

    //Consigue del logro de nivel 6 con EnemyManager
    public Text textoLogro;
    public Image imgLogro;
    public Sprite[] ImagenesLogros;
    public Animator animacionLogro;

    // Start is called before the first frame update
    void Start()
    {
        contenedorEnemigosGO = GameObject.Find("ContenedorEnemigos");
        enemyAttack = spider.GetComponent<EnemyAttack>();
        enemyAttackBat = bat.GetComponent<EnemyAttack>();
        // Calls Spawn every speedOfSpawn seconds, starting after one such delay. This continues
        // until the object is disabled or destroyed.
        InvokeRepeating("Spawn", speedOfSpawn, speedOfSpawn);
    }


    void Spawn()
    {
        // Stops spawning once the level quota is reached or the player has died.
        if (countLevel < maxPerLevel && playerHealth.health > 0)
        {
            int spawnIndex = Random.Range(0, spawnPoints.Length);
            // The int overload excludes the upper bound, so this gives 0 for bat or 1 for spider,
            // each half the time.
            int randomSpider = Random.Range(0, 2);//Funcionará con 0,2
            GameObject randomEnemy;
            if(randomSpider == 0)
                randomEnemy = bat;
            else
                randomEnemy = spider;   

            //Si es spider boss el prefab cambia temporalmente
            if (numLevel % 5 == 0 && !isSpiderBoss)
            {
                randomEnemy = spiderBoss;
                isSpiderBoss = true;
            }
            //Si es de nuevo mapa
            if (numLevel == 10 && !cambio)
            {
                spawnPoints = spawnPointsSecond;
                StartCoroutine(ChangeMap());
            }
            
            //En caso que sea el jefazo
            if (numLevel % 10 == 0 && !isBoss)
            {
                
                randomEnemy = ghostBoss;
                isBoss = true;
            }

            GameObject spawnedEnemy = Instantiate(randomEnemy, spawnPoints[spawnIndex].position, spawnPoints[spawnIndex].rotation);
            // Each enemy is a child of the container so that AllDead can count what remains.
            spawnedEnemy.transform.parent = contenedorEnemigosGO.transform;
            countLevel += 1;
            // Keeps Update from advancing the level before anything has spawned.
            start = true;
        }
    }

    void Update()
    {
        //Si todos los enemigos han muerto y han aparecido todos ellos pasamos de nivel
        if (countLevel == maxPerLevel && AllDead() && start)
        {
            GameObject libro = GameObject.FindGameObjectWithTag("Libro");
            //Destruimos el libro si no ha sido recogido
            if (libro != null)
            {
                Destroy(libro);
            }
            NextLevel();
            // Runs after NextLevel so the checks use the new level number.
            CalculateDifficult();
            //Si es el nivel 10, fundido a negro
            if (numLevel == 10)
            {
                // Fades to black on arrival at level 10. The first Spawn there moves the spawn
                // points and starts ChangeMap, which fades back in.
                fadeMap.CrossFadeAlpha(1, 0.8f, false);
            }

        }
    }

    //Fundido a negro del mapa a cambiar y cambio del player
    IEnumerator ChangeMap()
    {
        yield return new WaitForSeconds(1f);
        player.transform.position = spawnPlayer.position;
        cambio = true;
        fadeMap.CrossFadeAlpha(0, 0.8f, false);
    }

    bool AllDead()
    {
        // Counts the components including those on inactive children, so an enemy must lose its
        // EnemyController or be destroyed to count as dead.
        return contenedorEnemigosGO.GetComponentsInChildren<EnemyController>().Length == 0;
    }

    //Cuando aumenta de nivel se actualizan los datos
    private void NextLevel()
    {
        // Resets the book counter too, so PowerManager can place one book in the new level.
        PowerManager powerManager = GameObject.Find("PowerManager").GetComponent<PowerManager>();
        countLevel = 0;
        powerManager.countLevel = 0;
        // The quota grows by 2 each level: 10, 12, 14, and so on.
        maxPerLevel += 2;
        numLevel += 1;
        level.text = System.Convert.ToString(numLevel);

        isSpiderBoss = false;
        isBoss = false;
        
        //Comprobamos si han pasado los niveles para los logros
        DataService ds = new DataService("1.db");
        //cuando se llegue a nivel 6.
        if(numLevel==6 && !ds.GetLogroIsDone(17)){
            ds.UpdateLogro(17,5);//maximo que se puede llegar en este nivel
            Logro logro = ds.GetLogro(17);//con id 17
            textoLogro.text = logro.Name;//ponemos el nombre del logro en panel animado y rachas en el color que toque
            switch(logro.Tipe){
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
        }
        //Cuando se llegue a nivel 11.
        if(numLevel==11 && !ds.GetLogroIsDone(18)){
            ds.UpdateLogro(18,10);//maximo que se puede llegar en este nivel
            Logro logro = ds.GetLogro(18);//con id 18
            textoLogro.text = logro.Name;//ponemos el nombre del logro en panel animado y rachas en el color que toque
            switch(logro.Tipe){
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
            StartCoroutine(ComprobarPlatino());
        }
    }
    

    //Se incrementa la dificultad cada 3 niveles
    public void CalculateDifficult()
    {
        // Every third level, starting at 3, enemies hit 1.5 harder and gain 5 health.
        if (numLevel % 3 == 0)
        {
            attackDamage += 1.5;
            maxHealth += 5;

            if (numLevel > 5)
            {
                // Changes the agent speed on the prefab assets, so enemies spawned afterwards move
                // faster.
                enemyAttack.gameObject.GetComponent<NavMeshAgent>().speed += 0.5f;
                enemyAttackBat.gameObject.GetComponent<NavMeshAgent>().speed += 0.5f;
            }
        }
        // Every fifth level the boss attack goes up by 2.
        if (numLevel % 5 == 0)
        {
            attackBoss += 2;
        }
    }

    private IEnumerator ComprobarPlatino()
    {
        // Waits four seconds so this banner does not overlap the trophy 18 banner.
        yield return new WaitForSeconds(4);
        DataService ds = new DataService("1.db");
        Logro logroPlatino = ds.GetLogro(1); //con id 1
        //Si no esta hecho
        if(!logroPlatino.Done && ds.countLogros()==17){//Si no esta hecho y el número de los hechos es 17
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
        }
    }
}
