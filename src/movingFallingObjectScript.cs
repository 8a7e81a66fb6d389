using UnityEngine;

public class movingFallingObjectScript : MonoBehaviour
{
    public Rigidbody2D rb;

    public LayerMask playerLayer;

    public float movementSpeed;

    private float mx = -1f;
    // Start is called before the first frame update
    void Start()
    {

        // Both axes use -movementSpeed, so it moves down-left at 45 degrees.
        Vector2 newVelocity = new Vector2(mx * movementSpeed, mx * movementSpeed);
        rb.velocity = newVelocity;
    }

   
}
