using UnityEngine;

//Clase que recoge las texturas y armas elegidas en la tienda e inventario es la que le pinta al jugador.
public class SkinsManager : MonoBehaviour
{	
	public Material[] bodyTextures;
	public Material[] beltTextures;
	public GameObject body;
	public GameObject belt;
	public GameObject stick;
	public GameObject brush;
	public GameObject cane;
	
    // Start is called before the first frame update
    void Start()
    {
        selectTexture();
	selectWeapon();
    }
	
	//Selecciona la textura en función del ID guardado en la base de datos, usando el switch y la función insertTexture con los material que queremos
	private void selectTexture(){
		DataService db = new DataService("1.db");
        Character elegido = db.GetSaha();
		// Skin ids map to array slots 1 to 0, 3 to 1, 4 to 2, 5 to 3 and 6 to 4. Any other id
		// keeps the default material.
		switch(elegido.IdSkin){
            case 1:
                insertTexture(bodyTextures[0],beltTextures[0]);
            break;
            case 3:
			    insertTexture(bodyTextures[1],beltTextures[1]);
            break;
            case 4:
			    insertTexture(bodyTextures[2],beltTextures[2]);
            break;
            case 5:
			    insertTexture(bodyTextures[3],beltTextures[3]);
            break;
            case 6:
			    insertTexture(bodyTextures[4],beltTextures[4]);
            break;
        }
    }

    //Función para activar el arma del id elegido
    private void selectWeapon(){
        DataService db = new DataService("1.db");
        Character elegido = db.GetSaha();
        // Only weapon ids 2, 8 and 10 are handled. Any other id leaves the weapons as the scene
        // has them.
        switch(elegido.IdWeapon){
            case 2:
                stick.SetActive(true);
                brush.SetActive(false);
                cane.SetActive(false);
            break;
            case 8:
                stick.SetActive(false);
                brush.SetActive(true);
                cane.SetActive(false);
            break;
            case 10:
                stick.SetActive(false);
                brush.SetActive(false);
                cane.SetActive(true);
            break;
        }
    }
	
	private void insertTexture(Material matBody, Material matBelt){
		// Writing to .material gives this renderer its own material instance, so the shared asset
		// is left unchanged.
		body.GetComponent<Renderer>().material = matBody;
		belt.GetComponent<Renderer>().material = matBelt;
	}
}
