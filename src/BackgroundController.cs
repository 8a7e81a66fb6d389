using UnityEngine;

/// <summary>
/// Holds the latest instance set in Awake so other scripts can reach it.
/// </summary>
public class BackgroundController : MonoBehaviour
{
    public static BackgroundController instance;
    public SpriteRenderer mySpriteRenderer;
    public Sprite[] mySprites;
    void Awake() {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
      

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeBG (int index) {
       // Sprite index is offset by one: index 0 shows mySprites[1].
       gameObject.GetComponent<SpriteRenderer>().sprite = mySprites[index + 1];
       
    }
}
