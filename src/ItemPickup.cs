using TMPro;
using UnityEngine;

/// <summary>
/// Collectible that records its type in the player's inventory, which portals check.
/// </summary>
public class ItemPickup : MonoBehaviour
{
    public string itemType; // Identificador para el ítem (e.g., "Int", "String", etc.)

    public TextMeshProUGUI dataTypeText;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // Obtén el inventario del jugador
            PlayerInventory inventory = other.GetComponent<PlayerInventory>();

            // If the touching object has no inventory, the item is still destroyed without being
            // recorded.
            if (inventory != null)
            {
                // Agrega el ítem al inventario del jugador
                inventory.AddItem(itemType, dataTypeText);
            }

            // Destruye el ítem del mundo
            Destroy(gameObject);
        }
    }
}
