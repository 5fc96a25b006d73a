using UnityEngine;

/// <summary>
/// Player movement: reads input in Update, applies horizontal velocity in FixedUpdate, and jumps
/// with a ground raycast.
/// </summary>
public class NewBehaviourScript : MonoBehaviour
{
    public float Speed; //Declaramos variables
    public GameObject bala;
    public float JumpForce; //fuerza de salto
    private Rigidbody2D Rigidbody2D; //2D
    private Animator Animator;
    private float Horizontal;
    private bool  Ground;

    void Start()
    {
        Rigidbody2D = GetComponent<Rigidbody2D>();
        Animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Raw axis gives -1, 0 or 1 with no smoothing, so the horizontal speed is Speed, 0 or -Speed.
        Horizontal = Input.GetAxisRaw("Horizontal");

        Animator.SetBool("Running", Horizontal != 0.0f);

        if (Horizontal < 0.0f)
        {
            // Flipping x scale mirrors the sprite; zero input keeps the last facing.
            transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);

        }

        else if (Horizontal > 0.0f)
        {
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        Debug.DrawRay(transform.position, Vector3.down * 0.3f, Color.red);

        /* Raycast: una línea en el juego, se puede ver con el Debug.DrawRay
        transform.position: iniciamos desde donde tenemos el subibaja, donde iniciamos la línea.
        Vector2.down: le decimos que apunte hacia abajo
        0.3f: define la longitud de la linea*/
        if (Physics2D.Raycast(transform.position, Vector2.down, 0.3f))
        {
            Ground = true; /*Si le pegó preguntamos si está tocando piso la variable booleana,
            entonces le asignamos el valor*/
        }
        else
        {
            Ground = false;
        }

        // GetKeyDown is true for one frame only, so it is checked in Update rather than
        // FixedUpdate.
        if (Input.GetKeyDown(KeyCode.W) && Ground == true)
        {
            Jump();
        }
            
        Animator.SetBool("isJumping", !Ground);

            
    }

    void Jump()
    {
        // A single force pulse; jump height depends on JumpForce and the body's mass.
        Rigidbody2D.AddForce(Vector2.up * JumpForce);
    }

    void FixedUpdate() //Actualiza o se ejecuta la parte fisica (no Human.Physics)
    {

        // Overwrites x velocity every physics step but keeps y, so gravity and jumps still act.
        Rigidbody2D.velocity = new Vector2(Horizontal * Speed, Rigidbody2D.velocity.y);
    }
}
