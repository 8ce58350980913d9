using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Goes back to the start menu, the first scene of the build.
    /// </summary>
    public void GameOver()
    {
        Debug.Log("game over");
        SceneManager.LoadScene(0);
    }
}
