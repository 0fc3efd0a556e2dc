/*
 * Quits the application when Escape is pressed; Start does nothing.
 */
using UnityEngine;

public class GameApplication : MonoBehaviour {
    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
