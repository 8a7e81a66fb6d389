/*
 * Gives the object a single leftward velocity at Start. It uses the level's platform speed when
 * levelSpeed is true.
 */
using UnityEngine;

public class MovingObject : MonoBehaviour
{
    public bool levelSpeed = true;
    public Rigidbody2D rb;

    public LayerMask playerLayer;

    public float movementSpeed;

    /// <summary>
    /// Fixed at -1 so a positive speed moves left. For example, a speed of 3 gives an x velocity of
    /// -3, and vertical velocity is kept.
    /// </summary>
    private float mx = -1f;
    // Start is called before the first frame update
    void Start()
    {   
        if(levelSpeed) {
            movementSpeed = LevelManager.Instance.platformSpeed;
        }
        
        Vector2 newVelocity = new Vector2(mx * movementSpeed, rb.velocity.y);
        rb.velocity = newVelocity;
    }
}
