/*
 * Ends the game when the player's trigger touches an Enemy-tagged collider. A
 * StandStillEnemy-tagged collider ends it only while the player is moving. The player object is
 * destroyed before LevelManager shows the lose screen.
 */
using UnityEngine;

public class playerDeathScript : MonoBehaviour
{
    bool isEnemy;
    bool isStandStillEnemy;

    public BoxCollider2D myCollider;

    public Rigidbody2D myRB;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision) {

        isEnemy = collision.CompareTag("Enemy");
        isStandStillEnemy = collision.CompareTag("StandStillEnemy");

        // The early return stops a collider from being judged under both tags.
        if (isEnemy) {
            Destroy(this.gameObject);
            LevelManager.Instance.YouLost();
            Debug.Log("ho perso");
            return;
        }

        if (isStandStillEnemy) {

            // Any nonzero velocity component counts as moving, which matches the zero check in
            // EnemyStandStillHit.
            if (myRB.velocity.x != 0 || myRB.velocity.y != 0) {
                Destroy(this.gameObject);
                LevelManager.Instance.YouLost();
                Debug.Log("ho perso");
            }

        }
    }
}
