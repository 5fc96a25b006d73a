using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Heart counter that starts full from the number of heart images assigned.
/// </summary>
public class PlayerLives : MonoBehaviour
{
    public Image[] hearts; // Array de imágenes de corazones
    private int lives;

    // Start is called before the first frame update
    void Start()
    {
        lives = hearts.Length; // Inicializa con el número de corazones configurados
    }

    public void LoseLife()
    {
        if (lives > 0)
        {
            lives--;
            // Decrement first so lives is the index of the last visible heart; 3 hearts hides
            // index 2.
            hearts[lives].enabled = false; // Oculta el corazón correspondiente
        }

        if (lives <= 0)
        {
            Debug.Log("¡Juego Terminado!");
        }
    }

    public void GainLife()
    {
        // Shows before incrementing: with 2 lives it shows hearts[2], then lives becomes 3.
        if (lives < hearts.Length)
        {
            hearts[lives].enabled = true; // Muestra el corazón correspondiente
            lives++;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
