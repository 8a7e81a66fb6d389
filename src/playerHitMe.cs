/*
 * When the player hits this trigger, the player is bounced and both colliders are disabled. The
 * grandparent enemy is given gravity so it falls, and the enemy is removed once off-screen.
 */
using UnityEngine;

public class playerHitMe : MonoBehaviour
{
    public float force;
    
    private bool hit;
    public Rigidbody2D myRB;

    private Rigidbody2D enemyRB;

    public float horizontalForce;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

   void OnTriggerEnter2D (Collider2D trigger) {
       if(trigger.CompareTag("Player")) {
            Rigidbody2D playerRB = trigger.GetComponent<Rigidbody2D>();

            // The hit flag makes the bounce apply only on the first contact.
            if(!hit) {
                
                // For example, falling at y -4 with a force of 2 gives y 8, and x is reversed and
                // scaled by horizontalForce.
                playerRB.velocity = new Vector3(playerRB.velocity.x * -horizontalForce, playerRB.velocity.y * -force);
                
            }

            hit = true;


             // The enemy body is two levels up, on the grandparent.
             enemyRB = transform.parent.gameObject.transform.parent.gameObject.GetComponent<Rigidbody2D>();

            // Gravity is set only when it is zero, so an existing gravity scale is kept.
            if(enemyRB.gravityScale == 0) {
                enemyRB.gravityScale = 1;
            }

            BoxCollider2D myBoxCollider = transform.parent.gameObject.GetComponent<BoxCollider2D>();
            BoxCollider2D enemyCollider = transform.parent.gameObject.transform.parent.gameObject.GetComponent<BoxCollider2D>();

            // With both colliders off, the enemy falls through the ground and out of view.
            myBoxCollider.enabled = false;
            enemyCollider.enabled = false;

            Debug.Log("sono un nemico e sto cadendo");
            
       }
   }

   /// <summary>
   /// Only a hit enemy is removed, so one that simply leaves the screen stays.
   /// </summary>
   void OnBecameInvisible () {
       if (hit) {
           Destroy(transform.parent.gameObject);
       }
   }
}
