using UnityEngine;
using UnityEngine.UI;

public class Fade : MonoBehaviour
{
	//UI
	public Image fundido;

     // Start is called before the first frame update
    void Start()
    {
	//Cargamos el panel de Fade
	fundido = GameObject.Find("FadeImage").GetComponent<Image>();
	// Starts on the scene's first frame and fades the cover image out over 0.8 s.
	fundido.CrossFadeAlpha(0, 0.8f, false); 
    }

	public void FadeOut(){
		fundido.CrossFadeAlpha(0, 0.8f, false); 
	}
	public void FadeIn(){
		fundido.CrossFadeAlpha(1, 0.8f, false); 
	}
}
