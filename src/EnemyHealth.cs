/*
 * Tracks one enemy's health, shows it on a slider spawned under the scene Canvas, and handles its
 * death. Start picks points, money and starting health from the instantiated object's name, and
 * Update keeps the slider in sync and floats it above ordinary enemies. RecibirDaño subtracts
 * damage and stuns on hits not from the front. Dead disables movement, attack and the collider,
 * adds the rewards to the on-screen Score and Money texts, and two seconds later destroys the
 * enemy and may drop a gem.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class EnemyHealth : MonoBehaviour
{
    private GameObject canvas;
    public GameObject sliderPrefab;
    private GameObject healthPanel;
    private Slider healthSlider;
    private Vector3 worldPos;
    private Vector3 screenPos;

    private Animator anim;

    private EnemyController enemyMovement;
    private EnemyAttack enemyAttack;
    private EnemyManager manager;


    private int pointsPerEnemy;
    private int moneyPerEnemy;

    private Text scoreUI;
    private Text moneyUI;
    private Text numLevel;

    public GameObject gema;

    private bool isDead;

    public int health;

    private float healthPanelOffset = 1.5f;

    void Start()
    {
        DataService dataService = new DataService("1.db");
        anim = GetComponent<Animator>();

        enemyMovement = GetComponent<EnemyController>();
        enemyAttack = GetComponent<EnemyAttack>();

        scoreUI = GameObject.Find("Score").GetComponent<Text>();
        moneyUI = GameObject.Find("Money").GetComponent<Text>();
        numLevel = GameObject.Find("Level").GetComponent<Text>();

        manager = GameObject.Find("EnemyManager").GetComponent<EnemyManager>();
        
        canvas = GameObject.Find("Canvas");
        healthPanel = Instantiate(sliderPrefab);
        healthPanel.transform.SetParent(canvas.transform, false);
        healthSlider = healthPanel.GetComponentInChildren<Slider>();

        // Instantiated objects carry a "(Clone)" suffix, so only these exact names match; any
        // other name leaves points and money at 0 and health at its Inspector value.
        switch (name)
        {
            case "Spider(Clone)":
                pointsPerEnemy = 1;
                moneyPerEnemy = 2;
                healthSlider.maxValue = dataService.GetSpider().Life;
                health = manager.maxHealth;
                break;
            case "Bat(Clone)":
                pointsPerEnemy = 1;
                moneyPerEnemy = 2;
                healthSlider.maxValue = dataService.GetSpider().Life;
                health = manager.maxHealth;
                break;
            case "SpiderBoss(Clone)":
                pointsPerEnemy = 10;
                moneyPerEnemy = 25;
                healthSlider.maxValue = 50;
                health = 50;
                break;
            case "Ghost(Clone)":
                pointsPerEnemy = 20;
                moneyPerEnemy = 45;
                healthSlider.maxValue = 100;
                health = 100;
                break; 
        }

        // This replaces the max set inside each case, so the slider starts full at the chosen
        // health; a Spider, for example, ends with both max and value at manager.maxHealth.
        healthSlider.maxValue = health;
    }
    void Update()
    {
        healthSlider.value = health;

        // Bosses and ghosts keep their panel where it was placed; other enemies have it moved 1.5
        // world units above them and converted to screen space every frame.
        if (healthSlider.value > 0 && gameObject.name != "SpiderBoss(Clone)" && gameObject.name != "Ghost(Clone)")
        {
            worldPos = new Vector3(transform.position.x, transform.position.y + healthPanelOffset, transform.position.z);
            screenPos = Camera.main.WorldToScreenPoint(worldPos);
            healthPanel.transform.position = screenPos;
        }
        
    }

    public void RecibirDaño(int cantidad, bool front)
    {
        
        health = health - cantidad;

        if (!front)
        {
            StartCoroutine(Stunned());
        }


        // The isDead guard keeps Dead from running again for hits that land during the two-second
        // delay before the object is destroyed.
        if (health <= 0 && !isDead)
        {
            Dead();
        }
        
    }

    IEnumerator Stunned()
    {
        anim.SetTrigger("isStunnedEnemy");

        yield return new WaitForSeconds(1);

        anim.SetBool("isRunEnemy", transform.position.x != 0 || transform.position.z != 0);
    }
    void Dead()
    {
        isDead = true;
        anim.SetBool("isDieEnemy", true);
        Destroy(healthPanel);

        enemyMovement.enabled = false;
        enemyAttack.enabled = false;

        enemyAttack.GetComponentInParent<CapsuleCollider>().enabled = false;

        AumentarPoints();
        StartCoroutine(Desaparecer());

    }
    IEnumerator Desaparecer()
    {
        yield return new WaitForSeconds(2);
        // Destroy is deferred to the end of the frame, so NuevaGema still runs afterwards and can
        // read this enemy's position.
        Destroy(gameObject, 0);
        NuevaGema(); 
        
    }

    
    void AumentarPoints()
    {
        // Score and Money must hold plain integers, as int.Parse throws otherwise; a Spider kill
        // turns Score 12 into 13 and Money 40 into 42.
        int currentScore = int.Parse(scoreUI.text);
        int currentMoney = int.Parse(moneyUI.text);

        int newScore = currentScore + pointsPerEnemy;
        int newMoney = currentMoney + moneyPerEnemy;

        ManagerLogrosInGame.anhadirEnemigo();
        ManagerLogrosInGame.anhadirMoneda(moneyPerEnemy);

        scoreUI.text = System.Convert.ToString(newScore);
        moneyUI.text = System.Convert.ToString(newMoney);
    }

    void NuevaGema()
    {
        // Integer Random.Range excludes the upper bound and yields 0, 1 or 2, so a gem drops only
        // on 0, one time in three.
        int randomNumber = Random.Range(0, 3);

        if (randomNumber % 3 == 0)
        {
            // GetComponentInParent checks the object itself first, so this is the enemy's own
            // transform; the gem lands at its x and z at height 2.
            Instantiate(gema, new Vector3(enemyAttack.GetComponentInParent<Transform>().position.x, 2, enemyAttack.GetComponentInParent<Transform>().position.z), Quaternion.Euler(-47.353f, 90, -47.353f));
        }
        

    }

    


}
