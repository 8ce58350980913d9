using UnityEngine;
using UnityEngine.InputSystem;


public class PlayerMovement : MonoBehaviour
{
    //Movements
    float speed = 5f;
    public float speedBase = 5f;

    Rigidbody2D rb;
    Vector2 moveInput;

    //Components
    Animator animator;
    SpriteRenderer spriteRenderer;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        // Speed starts from speedBase so the inspector value is the one used at runtime.
        speed = speedBase;
    }

    void FixedUpdate()
    {
        HandleMovement();
    }

    // HANDLE MOVEMENTS
    void HandleMovement()
    {
        // Any non-zero input counts as moving, so the walk animation plays even for a tiny stick
        // tilt.
        animator.SetBool("move", !moveInput.Equals(Vector2.zero)); // Set animation to true if the player has an input (direction).

        // CHANGE THE DIRECTION THE PLAYER'S LOOKING AT WHILE MOVING
        if (moveInput.x > 0)
        {
            // Moving right 
            Vector3 scale = transform.localScale; // Get local scale of the player (contains stuff like horizontal / vertical sizing).
            // Flipping by the sign of scale.x keeps the sprite's size; using Abs means pressing
            // the same direction again never flips it back.
            scale.x = Mathf.Abs(scale.x);
            transform.localScale = scale;
        }
        else if (moveInput.x < 0)
        {
            // Moving left
            Vector3 scale = transform.localScale; // Get local scale of the player (contains stuff like horizontal / vertical sizing).
            scale.x = -Mathf.Abs(scale.x);
            transform.localScale = scale;
        }
        // Normalising keeps diagonal speed equal to straight speed, e.g. input (1,1) moves 5
        // units/s, not about 7.07.
        Vector2 moveForce = new Vector2(moveInput.x, moveInput.y).normalized * speed;
        // MovePosition in FixedUpdate lets the physics engine handle collisions instead of
        // teleporting the transform.
        rb.MovePosition(rb.position + moveForce * Time.fixedDeltaTime); /* Apply the MovePosition method to the Rigidbody2D to move it at a determined speed 
                                                                                      * and updated with the fixed time*/
    }

    /// <summary>
    /// Meant to be wired to an Input System action; it fires on started, performed and canceled, so
    /// releasing the keys reads zero and stops movement.
    /// </summary>
    public void MovePlayer(InputAction.CallbackContext context) // Get the context of the inputs and reads its value
    {
        moveInput = context.ReadValue<Vector2>();
    }
}
