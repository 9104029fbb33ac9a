using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Places at most one book on each even level while the player is alive.
/// </summary>
public class PowerManager : MonoBehaviour
{
    public PlayerHealth playerHealth;
    public GameObject player;
    public GameObject book;
    public Transform[] spawnPoints;
    public Transform[] spawnPointsSecond;
    public int countLevel;
    public Text level;
    public int count;
    private int maxPerLevel = 1;//maximo 1 libro por nivel
    private int eachLevel = 2; // 2-4-6-8-10
    private int firstBook = 2;//el primer libro aparece en el nivel 2

    // Update is called once per frame
    void Update()
    {
        // Runs every frame. The quota and the scene check keep it from placing more than one book.
        Spawn();
    }

    //Spawn de libros para los mapas seleccionados
    void Spawn(){
        // Reads the level from the UI text that EnemyManager writes, so that text must always be a
        // whole number.
        count = int.Parse(level.text);
        //Si su nivel es 2-4-6-8... y el jugador sigue vivo y no hay ya un libro en escena
        if(count%eachLevel==0 && playerHealth.health >0 && countLevel < maxPerLevel && !ComprobarLibro()){
            //Al nivel 10 cambio de spawnPoints
            if(count==10){
                // The switch is permanent. Every later level also uses the second set of spawn
                // points.
                spawnPoints = spawnPointsSecond;
            }
            int spawnIndex = Random.Range(0,spawnPoints.Length);
            GameObject spawnedBook = Instantiate(book, spawnPoints[spawnIndex].position, spawnPoints[spawnIndex].rotation);
            countLevel += 1;
        }
    }

    bool ComprobarLibro(){
         GameObject libro = GameObject.FindGameObjectWithTag("Libro");
        //Comprobamos si hay un libro en escena
        if (libro != null)
        {
            return true;
        }
        return false;
    }
}
