/*
 * A melee hit for a trigger volume under the player. Trigger events track one enemy at a time.
 * Attack plays a random animation and sound, waits 0.3 seconds and then damages the tracked enemy
 * if it is still inside. Start must run before Attack, because it creates the database handle and
 * caches the Animator and AudioSource from the parent.
 */
using UnityEngine;
using System.Collections;
using CnControls;

public class FrontAttack : MonoBehaviour
{

    public AudioClip clipAttackTwo;
    private AudioSource audioWitch;
    public int attackDamage;
    private Animator anim;
    private EnemyHealth enemyHealth;
    private GameObject enemy;
    bool inRange;
    DataService db;
    // Use this for initialization
    void Start()
    {
        db = new DataService("1.db");
        // Damage is double the equipped weapon's damage: a weapon with Damage 15 hits for 30.
        attackDamage = db.GetWeapon().Damage * 2;
        audioWitch = GetComponentInParent<AudioSource>();

        anim = GetComponentInParent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {

        // A second enemy entering replaces the tracked one, so only the most recent entrant can be
        // hit.
        if (other.gameObject.tag == "Enemy")
        {

            inRange = true;
            enemy = other.gameObject;

        }

    }
    void OnTriggerExit(Collider other)
    {
        // Only the tracked enemy leaving clears the state; other colliders exiting are ignored.
        if (other.gameObject != enemy) return;
        inRange = false;
        enemy = null;


    }

    public void Attack()
    {

        StartCoroutine(SyncAtaque());

    }

    IEnumerator SyncAtaque()
    {
        // Random.Range with integer bounds excludes the upper one, so this yields 0 or 1 for an
        // even pick between the two animations.
        int random = Random.Range(0, 2);
        if (random == 0)
        {
            anim.SetTrigger("isAttackOne");
            // The sound setting is read from the database on every attack, so toggling it
            // elsewhere takes effect at once.
            if (db.getSound())
            {

                PlaySoundAttack(clipAttackTwo);
            }

        }
        else {
            anim.SetTrigger("isAttackTwo");
            if (db.getSound())
            {
                PlaySoundAttack(clipAttackTwo);
            }
        }

        // The delay lines the hit up with the animation, and the range check below uses the state
        // at that later moment.
        yield return new WaitForSeconds(0.3f);

        // The null check covers an enemy that left or was destroyed during the wait.
        if (inRange && enemy != null)
        {

            enemyHealth = enemy.GetComponent<EnemyHealth>();


            enemyHealth.RecibirDaño(attackDamage, true);

        }

        // After the attack, the run flag is reset from the live joystick input so the animation
        // resumes running if the player is still moving.
        anim.SetBool("isRun", CnInputManager.GetAxis("Horizontal") != 0 || CnInputManager.GetAxis("Vertical") != 0);

    }
    void PlaySoundAttack(AudioClip clipAttack)
    {
        audioWitch.clip = clipAttack;
        audioWitch.Play();
    }
}
