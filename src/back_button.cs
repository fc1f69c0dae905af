/*
 * Loads the Main_Menu scene on any frame where Escape is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class back_button : MonoBehaviour
{

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Main_Menu");
        }
    }
}
