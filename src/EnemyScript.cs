using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    public Rigidbody2D rb;

    public LayerMask playerLayer;

    public float movementSpeed;

    /// <summary>
    /// Fixed at -1, so the enemy always moves left.
    /// </summary>
    private float mx = -1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
     
    }

    /// <summary>
    /// Horizontal velocity is rewritten every physics step; vertical velocity is left to gravity.
    /// </summary>
    void FixedUpdate() {

        Vector2 newVelocity = new Vector2(mx * movementSpeed, rb.velocity.y);
        rb.velocity = newVelocity;
    }

    public void SetMovementSpeed(int newSpeed) {
        movementSpeed = newSpeed;
    }
}
