using UnityEngine;

public class SpuntoneTriggerScript : MonoBehaviour
{   
    public float speed;
     public bool levelSpeed;
    public Collider2D myCollider;
    // Start is called before the first frame update
    void Start()
    {   
        
    }

    // Update is called once per frame
    void Update()
    {   
        
    }

    void OnTriggerEnter2D (Collider2D collision) {

        if(levelSpeed) {
            speed = LevelManager.Instance.platformSpeed;
        }
        
        if (collision.CompareTag("Player")) {

            // Launches the parent diagonally down-left at equal speed on both axes.
            myCollider.transform.parent.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-speed, -speed);
        }
        
    }
}
