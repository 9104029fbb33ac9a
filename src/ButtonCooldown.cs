using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//Clase para que no se pueda pulsar un botón cientos de veces y no ser capaz de actualizar la variable de aumento de textura y comprar.
public class ButtonCooldown : MonoBehaviour
{
    private Button myButton;
    private float coolDownArea = 0.7f;
    private float coolDownFront = 0.7f;

    void Awake()
    {
        myButton = GetComponent<Button>();
        myButton.onClick.AddListener(() => onButtonClick());
    }

    private void onButtonClick()
    {
        StartCoroutine(CoolDown());
    }

    private IEnumerator CoolDown()
    {
        // Turns the button off at once so repeated taps are ignored.
        myButton.interactable = false;
        // Only these two names wait 0.7 s. Any other button is turned back on within the same
        // frame.
        if(myButton.name=="btnAttack"){
            yield return new WaitForSeconds(coolDownArea);
        }
        else if(myButton.name=="btnFrontAttack"){
            yield return new WaitForSeconds(coolDownFront);
        }
        myButton.interactable = true;
    }
}
