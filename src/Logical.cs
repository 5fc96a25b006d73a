/*
 * Grades the answer blocks and tracks lives. CheckAnswer looks up the question number and then the
 * chosen answer in nested switches. It writes a correct or incorrect message to the label it is
 * given, then calls GainLife or LoseLife. The life count lives in playerLives, and the hearts
 * images show it: a heart at index i is hidden once lives drop to i and shown again when they
 * climb past it. Losing the last life loads the GameOver scene.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class Logical : MonoBehaviour
{
    public Image[] hearts;
    /// <summary>
    /// Starts at 3 whatever hearts.Length is, so successive losses hide hearts[2], then hearts[1],
    /// then hearts[0].
    /// </summary>
    private int playerLives= 3;
    public void CheckAnswer(int respuesta, int numpreg, TextMeshProUGUI dataTypeText) 
    {
        // A question number outside 1 to 3, or an answer outside 1 to 6, matches no case, so the
        // label and the lives stay as they were.
        switch(numpreg) 
        {
            // Question 1: answers 2, 4 and 5 are correct, and 1, 3 and 6 cost a life.
            case 1: switch (respuesta) 
                    {
                    case 1:
                        dataTypeText.text = "¡Respuesta Incorrecta!";
                       LoseLife();
                        break;

                    case 2:
                        dataTypeText.text = "¡Respuesta Correcta!";
                        GainLife();
                        break;

                    case 3:
                        dataTypeText.text = "¡Respuesta Incorrecta!";
                        LoseLife();
                        break;

                    case 4:
                        dataTypeText.text = "¡Respuesta Correcta!";
                        GainLife();
                        break;
                        
                    case 5:
                        dataTypeText.text = "¡Respuesta Correcta!";
                        GainLife();
                        break;
                        
                    case 6:
                        dataTypeText.text = "¡Respuesta Incorrecta!";
                        LoseLife();
                        break;
                    }
                    break;
           
            // Question 2: answers 2, 3 and 4 are correct, and 1, 5 and 6 cost a life.
            case 2: switch (respuesta) 
                    {
                    case 1:
                        dataTypeText.text = "¡Respuesta Incorrecta!";
                       LoseLife();
                        break;

                    case 2:
                        dataTypeText.text = "¡Respuesta Correcta!";
                        GainLife();
                        break;

                    case 3:
                        dataTypeText.text = "¡Respuesta Correcta!";
                        GainLife();
                        break;

                    case 4:
                        dataTypeText.text = "¡Respuesta Correcta!";
                        GainLife();
                        break;
                        
                    case 5:
                        dataTypeText.text = "¡Respuesta Incorrecta!";
                        LoseLife();
                        break;
                        
                    case 6:
                        dataTypeText.text = "¡Respuesta Incorrecta!";
                        LoseLife();
                        break;
                    }
                    break;
            // Question 3: answers 3, 5 and 6 are correct, and 1, 2 and 4 cost a life.
            case 3: switch (respuesta) 
                    {
                    case 1:
                        dataTypeText.text = "¡Respuesta Incorrecta!";
                       LoseLife();
                        break;

                    case 2:
                        dataTypeText.text = "¡Respuesta Incorrecta!";
                        LoseLife();
                        break;

                    case 3:
                        dataTypeText.text = "¡Respuesta Correcta!";
                        GainLife();
                        break;

                    case 4:
                        dataTypeText.text = "¡Respuesta Incorrecta!";
                        LoseLife();
                        break;
                        
                    case 5:
                        dataTypeText.text = "¡Respuesta Correcta!";
                        GainLife();
                        break;
                        
                    case 6:
                        dataTypeText.text = "¡Respuesta Correcta!";
                        GainLife();
                        break;
                    }
                    break;
        }
    
    
    }

     void LoseLife()
    {
        // The count is decremented before it is used as an index, so with 3 lives the heart at
        // index 2 is hidden. The guard keeps the count from going below zero.
        if (playerLives > 0)
        {
            playerLives--;
            hearts[playerLives].enabled = false; // Ocultar corazón
        }

        // This check is separate from the one above, so the scene loads both when this call
        // reaches zero and when lives were already zero. Example: 1 life becomes 0, hearts[0] is
        // hidden and GameOver loads.
        if (playerLives <= 0)
        {
            Debug.Log("¡Juego Terminado!");
            // Cambiar a la escena "GameOver"
            UnityEngine.SceneManagement.SceneManager.LoadScene("GameOver");
        }
    }

    //Aumentar vida
    public void GainLife()
    {
        // Lives are capped at hearts.Length, so a correct answer at full hearts changes nothing.
        // The count is incremented first and index lives-1 is shown: going from 2 to 3 re-enables
        // hearts[2], the heart LoseLife hid most recently.
        if (playerLives < hearts.Length)
        {
            playerLives++;
            hearts[playerLives - 1].enabled = true; // Mostrar corazón
            Debug.Log("¡Vida recuperada! Vidas actuales: " + playerLives);
        }
    }
}
