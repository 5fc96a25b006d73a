/*
 * Teleports the player once they touch this trigger holding both required items. The items are
 * read from the player's PlayerInventory. Without both items it only shows a message, and the
 * portal stays ready for a later try. On success it moves the player to teleportDestination if one
 * is set, then deactivates its own GameObject.
 */
using TMPro;
using UnityEngine;

public class PortalLogic : MonoBehaviour
{
    public string requiredItem1; // Primer ítem requerido
    public string requiredItem2; // Segundo ítem requerido
    public Transform teleportDestination; // Destino del teletransporte

    public TextMeshProUGUI dataTypeText;

    /// <summary>
    /// Set on the first successful entry. Because the object is deactivated in the same call, the
    /// portal works only once.
    /// </summary>
    private bool portalOpen = false;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // Verifica si el jugador tiene ambos ítems
            PlayerInventory inventory = other.GetComponent<PlayerInventory>();

            if (inventory != null)
            {
                // Both names must be in the set. If either item is missing, the player sees only
                // the message and nothing else changes.
                if (inventory.HasItem(requiredItem1) && inventory.HasItem(requiredItem2))
                {
                    OpenPortal(other.gameObject);
                }
                else
                {
                    dataTypeText.text = "No tienes los ítems necesarios para abrir el portal.";
                }
            }
        }
    }

    void OpenPortal(GameObject player)
    {
        if (!portalOpen)
        {
            portalOpen = true;
            dataTypeText.text = "¡Portal abierto!";

            // Teletransporta al jugador al destino
            if (teleportDestination != null)
            {
                player.transform.position = teleportDestination.position;
                // This replaces the "portal open" text written a few lines above in the same call,
                // so only this message or the unassigned-destination message is ever seen.
                dataTypeText.text = "Jugador teletransportado al destino.";
            }
            else
            {
                dataTypeText.text = "El destino de teletransporte no está asignado.";
            }

            // Desactiva el portal después de usarlo
            gameObject.SetActive(false);
        }
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
