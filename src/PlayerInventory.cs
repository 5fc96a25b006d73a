/*
 * Keeps the set of item names the player has picked up. ItemPickup adds to it and PortalLogic
 * queries it. Adding a name already held does nothing, and the label is left untouched.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class PlayerInventory : MonoBehaviour
{

    private HashSet<string> collectedItems = new HashSet<string>(); // Lista de ítems recolectados

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void AddItem(string item, TextMeshProUGUI dataTypeText)
    {
        if (!collectedItems.Contains(item))
        {
            collectedItems.Add(item);
            dataTypeText.text = "Item recogido";
        }
    }

    public bool HasItem(string item)
    {
        return collectedItems.Contains(item);
    }
}
