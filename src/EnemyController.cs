/*
 * Each frame, sends the enemy toward the player's position and tunes its NavMeshAgent speed by
 * distance, slowing as it closes in.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyController : MonoBehaviour
{
	Transform player;                 
	Animator anim;
	float positionPlayerX;
	float positionPlayerZ;
	NavMeshAgent enemy;

	void Start () 
	{
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		enemy = GetComponent<NavMeshAgent>();
		anim = GetComponent<Animator> (); 

	}


	void Update ()
	{
		float distanceEnemy = Vector3.Distance (player.transform.position, transform.position);

		// For example, at 5 units the speed is 3.0, at 2 units it is 1.0, and at 10 units it is
		// 4.5.
		if (distanceEnemy > 3.0f && distanceEnemy <= 6.0f) {
			enemy.speed = 3.0f;
		} else if(distanceEnemy <= 3.0f){
			enemy.speed = 1.0f;
		}else{
			enemy.speed = 4.5f;
		}
		enemy.SetDestination (player.position);

		if (enemy.transform.position.x != 0.0f || enemy.transform.position.z != 0.0f) {
			anim.SetBool ("isRunEnemy", true);
		} else {
			anim.SetBool ("isRunEnemy", false);
		}

	}
}
