using UnityEngine;

/// <summary>
/// Trigger that reports its crystalType to LevelManager, then removes itself.
/// </summary>
public class CrystalPickUpScript : MonoBehaviour
{
    public int crystalType;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player")) {
            
            LevelManager.Instance.PickUpCrystal(crystalType);
            // Destroyed after reporting so the same crystal cannot be counted twice.
            Destroy(gameObject);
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
