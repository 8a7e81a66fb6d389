using UnityEngine;

/// <summary>
/// Trigger that wakes the parent enemy when the player enters, setting its speed and gravity.
/// </summary>
public class EnemyStartMovingScript : MonoBehaviour
{
    public int movementSpeed;
    public int gravity;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision) {
        if(collision.CompareTag("Player")){
            gameObject.GetComponentInParent<EnemyScript>().movementSpeed = movementSpeed;
            // A gravity of 0 keeps the enemy floating; integer values only.
            gameObject.GetComponentInParent<Rigidbody2D>().gravityScale = gravity;
        }
    }
}
