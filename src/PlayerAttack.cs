/*
 * An area attack around the player. Attack starts a coroutine that gathers every object tagged
 * Enemy, plays the zone animation and sound, waits half a second, then damages each enemy still
 * closer than the weapon's range. Start loads damage and range from the equipped weapon and must
 * run before Attack.
 */
using UnityEngine;
using System.Collections;
using CnControls;

public class PlayerAttack : MonoBehaviour
{

    public AudioClip clipAttackOne;
    private AudioSource audioWitch;
    public int attackDamage;
    double rangeAttack;
    private Animator anim;
    private EnemyHealth enemyHealth;
    private GameObject[] enemys;
    DataService db;
    // Use this for initialization
    void Start()
    {
        db = new DataService("1.db");
        audioWitch = GetComponent<AudioSource>();
        Objeto arma = db.GetWeapon();
        attackDamage = arma.Damage;
        rangeAttack = arma.Range;
        anim = GetComponent<Animator>();
    }

    void BuscarEnemigos()
    {

        // The list is taken before the wait, so enemies spawned during the half second are not hit
        // by this swing.
        enemys = GameObject.FindGameObjectsWithTag("Enemy");

    }

    public void Attack()
    {

        StartCoroutine(SyncAtaque());

    }

    IEnumerator SyncAtaque()
    {
        BuscarEnemigos();
        anim.SetTrigger("isAttackZone");

        if (db.getSound())
        {

            PlaySoundAttack(clipAttackOne);
        }
        // The wait lets the animation reach its strike before damage is applied.
        yield return new WaitForSeconds(0.5f);



        for (int i = 0; i < enemys.Length; i++)
        {
            // Enemies destroyed during the wait compare equal to null in Unity and are skipped.
            if (enemys[i] != null)
            {


                float distance = Vector3.Distance(enemys[i].transform.position, transform.position);

                // The comparison is strict, so with a range of 3 an enemy at exactly 3.0 units is
                // not hit.
                if (distance < rangeAttack)
                {
                    enemyHealth = enemys[i].GetComponent<EnemyHealth>();
                    enemyHealth.RecibirDaño(attackDamage, false);
                }

            }

        }


        // The run flag is restored from current input so movement animation continues after the
        // swing.
        anim.SetBool("isRun", CnInputManager.GetAxis("Horizontal") != 0 || CnInputManager.GetAxis("Vertical") != 0);

    }

    void PlaySoundAttack(AudioClip clipAttack)
    {

        audioWitch.clip = clipAttack;
        audioWitch.Play();


    }




}
