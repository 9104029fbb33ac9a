using UnityEngine;

public class MenuControl : MonoBehaviour
{
    //Animación para la salida del menú de la escena Inventario
    public void activar()
    {
        Animator LevelPanel = GetComponent<Animator>();
        // The animator's isEnable parameter decides which way the panel slides.
        LevelPanel.SetBool("isEnable", true);
    }
    //Animación para la entrada del menú de la escena Inventario
    public void desactivar()
    {
        Animator LevelPanel = GetComponent<Animator>();
        LevelPanel.SetBool("isEnable", false);
    }
}
