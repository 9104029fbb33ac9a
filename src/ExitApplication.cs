using UnityEngine;

public class ExitApplication : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // On Android, Escape is the system back button, so back closes the app.
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }
}
