/*
 * Drives the music and sound toggle buttons. Start loads the on and off sprites, finds the
 * background music source and applies the saved settings to the buttons and the music. Each toggle
 * then reads its button's current sprite as the present state, flips it and saves the new value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SilenciarActivarMusica : MonoBehaviour {

	private Sprite musicaSi,musicaNo, sonidosSi,sonidosNo;
	private DataService db;
	public Button btnMusica,btnSonidos;
	private GameObject musicaMain;
	private AudioSource audioSourceMain;
	// Use this for initialization
	void Start () {
		db = new DataService("1.db");
		musicaSi = Resources.Load<Sprite>("musicaSi");
		musicaNo = Resources.Load<Sprite>("musicaNo");
		sonidosSi = Resources.Load<Sprite>("sonidoSi");
		sonidosNo = Resources.Load<Sprite>("sonidoNo");

		musicaMain = GameObject.Find ("MusicaFondoMain");
		// GameObject.Find returns null when no active object has that name, and this line would
		// then throw.
		audioSourceMain = musicaMain.GetComponent<AudioSource> ();

		if (db.getMusic ()) {
			btnMusica.image.sprite = musicaSi;
		} else {
			btnMusica.image.sprite = musicaNo;
			// Music that is saved as off is stopped right away, so it does not play even briefly
			// on this screen.
			audioSourceMain.Stop();
		}
		if (db.getSound ()) {
			btnSonidos.image.sprite = sonidosSi;
		} else {
			btnSonidos.image.sprite = sonidosNo;
		}
	}

	public void cambiarEstadoMusica(){
		// The sprite reference holds the state: comparing it to the loaded on-sprite decides which
		// way to toggle, so the two must stay in step.
		if (btnMusica.image.sprite == musicaSi) {
			audioSourceMain.Stop ();
			btnMusica.image.sprite = musicaNo;
			// Stopping playback and saving the setting go together, so the choice persists into
			// later scenes.
			db.UpdateMusic (false);
		} else {
			audioSourceMain.Play ();
			btnMusica.image.sprite = musicaSi;
			db.UpdateMusic (true);
		}
	}

	public void cambiarEstadoSonidos(){
		// Only the setting is saved here; the attack scripts read getSound before each sound
		// plays, so the change takes effect on the next attack.
		if (btnSonidos.image.sprite == sonidosSi) {
			btnSonidos.image.sprite = sonidosNo;
			db.UpdateSound (false);
		} else {
			btnSonidos.image.sprite = sonidosSi;
			db.UpdateSound (true);
		}
	}
}
