/*
 * When this object enters a trigger named "Caldero" or "Pozo", it reads the gem count from the
 * "Gemas" label. With at least 20 gems it grants one random upgrade, announces it on InfoBonus and
 * subtracts the cost. Otherwise it shows the current count against 20 on Bonus. The gem total
 * lives only in that label's text, and Start must have found the labels and components before any
 * trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CalderoManager : MonoBehaviour
{
    private Text bonusUI;
    private Text gemasUI;
    private Text infoUI;
    PlayerController speed;
    PlayerAttack attack;
    FrontAttack frontAttack;
    /// <summary>
    /// Gems spent per bonus; the shortage message writes "/20" as literal text, so changing this
    /// alone leaves that message stale.
    /// </summary>
    private int maxGemas = 20;
    // Start is called before the first frame update
    void Start()
    {
        gemasUI = GameObject.Find("Gemas").GetComponent<Text>();
        bonusUI = GameObject.Find("Bonus").GetComponent<Text>();
        infoUI = GameObject.Find("InfoBonus").GetComponent<Text>();
        // PlayerController and PlayerAttack must sit on this same object, or GetComponent returns
        // null and granting a bonus throws.
        speed = GetComponent<PlayerController>();
        attack = GetComponent<PlayerAttack>();
        frontAttack = GameObject.Find("FrontArea").GetComponent<FrontAttack>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Caldero" || other.gameObject.name == "Pozo")
        {
            // int.Parse throws if the label holds anything but an integer.
            int valoresDisponibles = int.Parse(gemasUI.text);
            if (valoresDisponibles >= maxGemas)
            {
                string descripcion = string.Empty;
                // The integer overload excludes the upper bound, so only 0 or 1 comes out, each
                // equally likely.
                int randomBonus = Random.Range(0, 2);
                switch (randomBonus)
                {
                    case 0:
                        attack.attackDamage += 5;
                        frontAttack.attackDamage += 5;
                        descripcion = " !! Aumenta tu ataque !!";
                        break;
                    case 1:
                        speed.movementSpeed += 0.5f;
                        descripcion = " !! Mayor velocidad !!";
                        break;
                }
                StartCoroutine(FadeIn(descripcion, true));
                // Takes away the cost. For example, 27 gems leave 7.
                int gemas = valoresDisponibles - maxGemas;
                gemasUI.text = gemas.ToString();
            }
            else
            {
                // With 13 gems this shows "||13/20 ||".
                StartCoroutine(FadeIn("||" + gemasUI.text + "/20 ||", false));
            }
        }
    }
 
    //Fade del panel y logro (Información y bonus)
    public IEnumerator FadeIn(string t,bool isInfo)
    {
        // The text fades in over 0.8s, and the fade-out starts at 1s, so it stays fully shown for
        // about 0.2s.
        if(isInfo)
        {
            infoUI.text = t;
            infoUI.CrossFadeAlpha(1, 0.8f, false);
            yield return new WaitForSeconds(1f);
            infoUI.CrossFadeAlpha(0, 0.8f, false);  
        }
        else
        {
            bonusUI.text = t;
            bonusUI.CrossFadeAlpha(1, 0.8f, false);
            yield return new WaitForSeconds(1f);
            bonusUI.CrossFadeAlpha(0, 0.8f, false);    
        }
    }
}
