/*
 * Public handlers that load the game or credits scene by name, or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleScreen : MonoBehaviour
{
    public void StartGame()
    {
        SceneManager.LoadScene("EvbelorScene");
    }

    public void CreditScreen()
    {
        SceneManager.LoadScene("Creditscreen");
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
