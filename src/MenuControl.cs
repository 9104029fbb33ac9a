using UnityEngine;

public class MenuControl : MonoBehaviour
{
    //Animación para la salida del menú de la escena Inventario
    public void activar()
    {
        Animator animacionMenu = GetComponent<Animator>();
        // The animator's isEnable parameter decides which way the panel slides.
        animacionMenu.SetBool("isEnable", true);
    }
    //Animación para la entrada del menú de la escena Inventario
    public void desactivar()
    {
        Animator animacionMenu = GetComponent<Animator>();
        animacionMenu.SetBool("isEnable", false);
    }
}
