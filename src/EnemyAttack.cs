/*
 * Drives an enemy's melee attack on a fixed cooldown. Update counts timeAttack down to zero, then
 * calls Attack, restarts the 1.2 s cooldown and schedules GoToRun one second later. Attack only
 * starts a swing when the player is within 2.2 units and alive. Pegar then re-checks distance and
 * both healths after 0.5 s before applying damage from the EnemyManager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemyAttack : MonoBehaviour
{
	AudioSource audioEnemy;
	DataService ds;
	EnemyHealth enemyHealth;           
	EnemyManager manager;            
	float timeAttack;                  
	/// <summary>
	/// timeAttack starts at 0, so the first attack check happens on the first Update.
	/// </summary>
	float timer = 1.2f;
	bool playerInRange;              
	Text leve;
	Animator anim;
	GameObject player;                  
	PlayerHealth playerHealth;   


	void Awake () {
		ds = new DataService("1.db");
		manager = GameObject.Find("EnemyManager").GetComponent<EnemyManager>();
		player = GameObject.FindGameObjectWithTag ("Player");
		audioEnemy = GetComponentInParent<AudioSource>();
		enemyHealth = GetComponent<EnemyHealth>();
		playerHealth = player.GetComponent <PlayerHealth> ();
		anim = GetComponent<Animator> (); 
	}


	void Update () {
		if (timeAttack > 0) {
			timeAttack -= Time.deltaTime;
		}
		// Clamping matters: subtracting deltaTime overshoots below zero, and without this the
		// equality test below would never match.
		if (timeAttack < 0) {
			timeAttack = 0;
		}
		if (timeAttack == 0) {
			Attack ();
			timeAttack = timer;
			Invoke ("GoToRun",1);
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
		if (distanceEnemy <= 2.2f && playerHealth.health > 0) {
			anim.SetTrigger ("isAttackEnemy");
			if (ds.getSound()) {
				audioEnemy.Play ();

			}
			StartCoroutine(Pegar(distanceEnemy));
		}
	}
	/// <summary>
	/// The hit lands 0.5 s after the swing, if the player is still in reach and both still live.
	/// </summary>
	IEnumerator Pegar(float distance){
		yield return new WaitForSeconds(0.5f);
		distance = Vector3.Distance (player.transform.position, transform.position);
		if (distance <= 2.2f && playerHealth.health > 0 && enemyHealth.health > 0) {
			// Instantiated copies carry Unity's "(Clone)" suffix, so only spawned objects with
			// these names deal attackBoss damage.
			if (this.gameObject.name == "SpiderBoss(Clone)" || this.gameObject.name == "Ghost(Clone)") {
				playerHealth.TakeDamage (manager.attackBoss);
			} else {
				playerHealth.TakeDamage (manager.attackDamage);
			}
		}

	}
}
