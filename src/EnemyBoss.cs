/*
 * Runs a boss enemy that chases the player with a NavMeshAgent and shows a health slider. Start
 * places the slider under the Canvas, and Update keeps it projected above the boss in screen
 * space. The boss attacks on a 1.5 s cooldown, and its hit lands 0.5 s later if the player is
 * still within 3 units. RecibirDaño lowers health, and the first time health reaches zero or
 * below, Dead stops Update, adds score and money, and after 2 s removes the boss and may drop a
 * gema.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.AI;
using UnityEngine.UI;

public class EnemyBoss : MonoBehaviour
{
	GameObject canvas;
	public GameObject sliderPrefab;
	GameObject healthPanel;                     
	Slider healthSlider;                              
	public GameObject gema;
	Vector3 worldPos;
	Vector3 screenPos;
	Animator anim;
	Text scoreUI;	
	Text moneyUI;		
	Text numLevel;		
	bool isDeadBoss;
	Transform player;                 
	NavMeshAgent bossMovement;
	int health;                   
	public double attackDamage = 7.5;     
	float timeAttack;              
	float timer = 1.5f;
	bool playerInRange;               
	PlayerHealth playerHealth;  

	/// <summary>
	/// World units added to the boss's y position before the point is projected to the screen.
	/// </summary>
	float healthPanelOffset = 4.0f;
	int pointsPerBoss=20;
	int moneyPerBoss = 30;
	int maxHealth = 50;
	float positionPlayerX;
	float positionPlayerZ;

	void Start () 
	{
		player = GameObject.FindGameObjectWithTag ("Player").transform;

		playerHealth = player.GetComponent <PlayerHealth> ();

		bossMovement = GetComponent<NavMeshAgent>();
		anim = GetComponent<Animator> (); 
		scoreUI = GameObject.Find("Score").GetComponent<Text>();
		moneyUI = GameObject.Find("Money").GetComponent<Text>();
		numLevel = GameObject.Find("Level").GetComponent<Text>();
		canvas = GameObject.Find("Canvas");
	
		healthPanel = Instantiate(sliderPrefab);
		healthPanel.transform.SetParent (canvas.transform, false);

		healthSlider = healthPanel.GetComponentInChildren<Slider> ();

		// The slider's maxValue is set to 50 here, so Update's health value fills the bar in
		// proportion.
		health = maxHealth; 

		healthSlider.maxValue = health;

	}


	void Update ()
	{
		// After death, movement, the health bar and attacks all stop; Desaparecer handles the
		// rest.
		if (isDeadBoss) return;
		bossMovement.SetDestination (player.position);

		if (bossMovement.transform.position.x != 0.0f || bossMovement.transform.position.z != 0.0f) {
			anim.SetBool ("isRunEnemy", true);
		} else {
			anim.SetBool ("isRunEnemy", false);
		}

		healthSlider.value = health;

		// The panel follows the boss only while health is positive.
		if (healthSlider.value > 0) {
			worldPos = new Vector3 (transform.position.x, transform.position.y + healthPanelOffset, transform.position.z);
			screenPos = Camera.main.WorldToScreenPoint (worldPos);
			healthPanel.transform.position = screenPos;
		}

		if (timeAttack > 0) {
			timeAttack -= Time.deltaTime;
		}
		// The clamp lets the exact zero test below match after the overshoot.
		if (timeAttack < 0) {
			timeAttack = 0;
		}
		if (timeAttack == 0) {
			Attack ();
			timeAttack = timer;
			Invoke ("GoToRun",1);
		}
	}

	public void RecibirDaño(int cantidad){
		health -= cantidad;
		// The isDeadBoss guard keeps later hits from running Dead again, which would award points
		// twice.
		if (health <= 0 && !isDeadBoss) {
			Dead ();
		}
	}
	void Dead(){
		isDeadBoss = true;
		anim.SetBool ("isDieEnemy", true);
		Destroy (healthPanel);
		AumentarPoints ();
		StartCoroutine (Desaparecer ());
	}
	IEnumerator Desaparecer(){
		yield return new WaitForSeconds (2);
		// Destroy takes effect at the end of the frame, so NuevaGema can still read this
		// transform.
		Destroy (this.gameObject, 0);
		NuevaGema ();

	}
	void AumentarPoints(){
		// Score and money live only as label text; for example, "100" becomes "120" and "40"
		// becomes "70". int.Parse throws if a label is not an integer.
		int score = int.Parse(scoreUI.text);
		int money = int.Parse (moneyUI.text);
		int resultadoScore = score + pointsPerBoss;
		int resultadoMoney = money + moneyPerBoss;
		scoreUI.text = Convert.ToString (resultadoScore);
		moneyUI.text = Convert.ToString (resultadoMoney);
	}
	void NuevaGema(){
		// The int Range excludes 3, giving 0, 1 or 2, so only 0 passes and a gema spawns one time
		// in three.
		int random = UnityEngine.Random.Range (0, 3);
		if (random % 3 == 0) {
			Instantiate (gema, new Vector3 (transform.position.x, 2, transform.position.z), Quaternion.Euler(-47.353f,90, -47.353f));
		}

	}
	void GoToRun(){
		if (transform.position.x != 0.0f || transform.position.z != 0.0f) {
			anim.SetBool ("isRunEnemy", true);
		} else {
			anim.SetBool ("isRunEnemy", false);
		}	

	}
	void Attack () {
		float distanceEnemy = Vector3.Distance (player.transform.position, transform.position);
		if (distanceEnemy <= 3.0f && playerHealth.health > 0) {
			
			anim.SetTrigger ("isAttackEnemy");
			StartCoroutine(Pegar(distanceEnemy));

		}
	}
	IEnumerator Pegar(float distance){
		yield return new WaitForSeconds(0.5f);
		distance = Vector3.Distance (player.transform.position, transform.position);
		// Requiring the boss's own health above zero stops a boss killed mid-swing from still
		// landing the hit.
		if (distance <= 3.0f && playerHealth.health > 0 && health > 0) {
			playerHealth.TakeDamage (attackDamage);
		}

	}
}
