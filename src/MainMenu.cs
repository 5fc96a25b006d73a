using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public void PlayGame()
    {
        // The scene name must match a scene added to the build settings.
        SceneManager.LoadScene("SampleScene");
    }

    public void QuitGame()
    {
        // Has no effect in the editor, which is why the log follows.
        Application.Quit(); //Cierra el juego
        Debug.Log("Juego cerrado"); // Solo se muestra en el editor
    }
}
