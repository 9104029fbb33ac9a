/*
 * Shows the story panel and freezes game time when the stored text setting is on. Awake reads the
 * setting and Start acts on it.
 */
using UnityEngine;

public class ManagerTextosHistoria : MonoBehaviour
{

    /// <summary>
    /// As a static field, the handle is created once, when the class is first used, and shared by
    /// all instances.
    /// </summary>
    static DataService db = new DataService("1.db");
    public GameObject panelHistoria1;
    bool mostrarHistoria;

    void Awake()
    {

        mostrarHistoria = db.getText();

    }
    // Use this for initialization
    void Start()
    {

        if (mostrarHistoria)
        {
            panelHistoria1.SetActive(true);
            // A time scale of zero stops scaled time and physics until something sets it back
            // above zero.
            Time.timeScale = 0;
        }
    }
}
