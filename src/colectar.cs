using UnityEngine;
using TMPro;

/// <summary>
/// Collectible that only shows a message; it does not add anything to the player's inventory.
/// </summary>
public class colectar : MonoBehaviour
{
    public string dataType; // Ej: INT, CHAR, etc.
    public TextMeshProUGUI dataTypeText;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            dataTypeText.text = "Recolectaste un tipo de dato: " + dataType;
            // Destroyed after one touch so the message and pickup fire only once.
            Destroy(gameObject);
        }
    }
}
