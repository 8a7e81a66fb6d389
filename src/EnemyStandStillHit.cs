/*
 * When the player enters this trigger with a velocity of exactly zero, this disables the parent's
 * BoxCollider2D. Otherwise it only logs.
 */
using UnityEngine;

public class EnemyStandStillHit : MonoBehaviour
{
    Vector2 stillVector;
   void OnTriggerEnter2D (Collider2D trigger) {

       stillVector.x = 0;
       stillVector.y = 0;

       // This is read before the tag check, but it is only used for objects tagged Player.
       Rigidbody2D playerRB = trigger.GetComponent<Rigidbody2D>();

       if(trigger.CompareTag("Player")) {
           // Exact equality means any nonzero component, however small, counts as moving.
           if(playerRB.velocity == stillVector) {
               transform.parent.gameObject.GetComponent<BoxCollider2D>().enabled = false;
               Debug.Log("nemico colpito");
           } else {
               Debug.Log("il player si stava muovendo");
           }
          
       }
   }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
