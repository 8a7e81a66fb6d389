/*
 * Reads input each frame and applies it in the physics step. It sets horizontal velocity directly
 * and flips the sprite to face the direction of travel. A jump is allowed only when ground lies
 * within a radius of 1 of the feet.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{   
    public float movementSpeed;

    public Rigidbody2D rb;

    public LayerMask groundLayers;

    public LayerMask enemyHeadKillLayer;
   
    public float jumpForce;
   

    public Transform feet;

    public SpriteRenderer sprite;

    public Sprite sprite2;

    public Collider2D enemyHeadCheck;

    public bool facingRight = true;

    private float mx;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // The raw axis gives -1, 0 or 1 with no smoothing.
        mx = Input.GetAxisRaw("Horizontal");


        // Button presses are read in Update because a one-frame press can be missed in
        // FixedUpdate.
        if(Input.GetButtonDown("Jump") && isGrounded()) {
            Jump();
        }


    }

    void FixedUpdate() {

       
        // flipX becomes true when moving left. An mx of zero leaves the last facing unchanged.
        if (mx > 0) {
            facingRight = false;
        } else if (mx < 0) {
            facingRight = true;
        }

        sprite.flipX = facingRight;


        // With mx of -1 and speed 5, this gives an x velocity of -5, and gravity keeps y.
        Vector2 newVelocity = new Vector2(mx * movementSpeed, rb.velocity.y);
        rb.velocity = newVelocity;
        
        
        
    }

    void Jump() {
        
        // The vertical speed is replaced rather than added, so every jump starts at the same
        // speed.
        Vector2 newVelocity = new Vector2(rb.velocity.x, jumpForce);

        rb.velocity = newVelocity;
    }

    public bool isGrounded(){
        bool check;

        check = Physics2D.OverlapCircle(feet.position, 1f, groundLayers);

        if (check) {
            return true;
        }

        return false;

    }

  

    public void ChangeSprite(){
     
     Debug.Log("i'm changing sprite");

    }
    
}
