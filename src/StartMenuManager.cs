/*
 * Start-menu button handlers: one loads the Game scene, the other logs and quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartMenuManager : MonoBehaviour
{
    public void OnStartClick()
    {
        SceneManager.LoadScene("Game");
    }

    public void OnQuitClick()
    {
        Debug.Log("quit");
        Application.Quit();
    }
}
