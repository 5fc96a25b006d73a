/*
 * When a collider tagged Player enters this trigger, it sends its answer number, its question
 * number and its text label to Logical.CheckAnswer. It then destroys itself, so each block can be
 * answered only once.
 */
using UnityEngine;
using TMPro;

public class AnswerBlock : MonoBehaviour
{
    public Logical gameManager;
    public int respuesta;
    public int numpreg;
    public TextMeshProUGUI dataTypeText;

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Player"))
        {
            gameManager.CheckAnswer(respuesta, numpreg, dataTypeText);
            Destroy(gameObject);
        }
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
