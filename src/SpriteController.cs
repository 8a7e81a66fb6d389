/*
 * Swaps the player's sprite. Each crystal pickup also changes the background, and five seconds
 * after start sprite 1 is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpriteController : MonoBehaviour
{
    public SpriteRenderer mySpriteRenderer;
    public Sprite[] mySprites;
    // Start is called before the first frame update
    void Start()
    {
        ChangeToFinalSprite(1, 5);
    }

    // Update is called once per frame
    void Update()
    {
        
        
    }

    public void ChangeSprite(int index) {
        
       // Crystal type 1 picks player sprite 2 and background sprite 1, because ChangeBG adds one
       // to the index it receives.
       gameObject.GetComponent<SpriteRenderer>().sprite = mySprites[index + 1];
       BackgroundController.instance.ChangeBG(index - 1);
       
    }


    public void ChangeToFinalSprite(int index, float seconds) {
          StartCoroutine(Wait(seconds, index));
    }

    /// <summary>
    /// A crystal picked up within the first five seconds is overwritten by sprite 1 when this wait
    /// ends.
    /// </summary>
    public IEnumerator Wait(float seconds, int index) {
        yield return new WaitForSeconds(seconds);
        this.gameObject.GetComponent<SpriteRenderer>().sprite = mySprites[index];
    }
}
