using UnityEngine;
using UnityEngine.UI;

public class BonusManager : MonoBehaviour
{
    private Text gemaUI;
    // Start is called before the first frame update
    void Start()
    {
        gemaUI = GameObject.Find("Gemas").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only an object tagged Player collects the gem. The gem object is destroyed right after the
    /// count goes up.
    /// </summary>
    void OnTriggerEnter(Collider other){
        if(other.gameObject.tag == "Player"){
             AumentarGemas();
            Destroy(gameObject);
        }
    }

    //Cuando el jugador colisiona con una gema, aumentamos las gemas de la UI
    private void AumentarGemas(){
        // The on-screen text is the only gem counter, so it must always hold a whole number or
        // int.Parse throws.
        gemaUI.text = (int.Parse(gemaUI.text) + 1).ToString();
    }
}
