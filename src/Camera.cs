using UnityEngine;

/// <summary>
/// Follows the player horizontally only; keeps the camera's own y and z each frame.
/// </summary>
public class Camera : MonoBehaviour
{
    public GameObject Arcturus; // Aquí hago referencia a la variable de mi GameObject

    // Update is called once per frame
    void Update()
    {
        Vector3 temp = transform.position; // Le damos a la variable el mismo valor que tiene el transform del componente al que está agregado
        // Only x is copied, so jumps never move the camera vertically.
        temp.x = Arcturus.transform.position.x; // Al vector de la variable temp le damos el valor de la posición del jugador - esto para que solo se mueva en el eje x 
        transform.position = temp; // Al transform de la posición de la cámara le damos la posición de la variable temp
    }
}
