/*
 * Tracks crystals for one level and shows the story text boxes in pairs. It also shows the win or
 * lose overlay and then returns to the main menu. Picking up a crystal changes the player's
 * sprite, advances the text and may end the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// This is set in Awake, so other scripts can only use it from Start onward.
    /// </summary>
    public static LevelManager Instance { get; set; }

    public int crystalsNumber = 1;

    public int ownedCrystals = 0;

    public int platformSpeed;

    public GameObject Player;

    public GameObject[] textBoxes;
    /// <summary>
    /// This is static, so it survives scene loads, and every path back to the menu resets it to 0.
    /// </summary>
    public static int currentText = 0;

    public GameObject youLoseSprite;
    public GameObject youWinSprite;

    public SpriteRenderer prova;

    void Awake() {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {   
        // The first box shows for seconds 0 to 5, and the second box shows for seconds 5 to 10.
        StartCoroutine(ShowText(currentText, 5));
        currentText ++;
        StartCoroutine(ShowSecondText(currentText, 5));
        currentText ++;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    /// <summary>
    /// After n pickups, text indexes up to 2n+1 have been used, so textBoxes must hold at least
    /// that many entries.
    /// </summary>
    public void PickUpCrystal (int spriteIndex) {
        
        
        ownedCrystals ++;

       

        // The crystal type is passed on as the sprite index, which also drives the background
        // change.
        Player.GetComponent<SpriteController>().ChangeSprite(spriteIndex);

        StartCoroutine(ShowText(currentText, 5));
        currentText ++;
        StartCoroutine(ShowSecondText(currentText, 5));
        currentText ++;

        // The default goal is 1, so one pickup wins.
        if (ownedCrystals >= crystalsNumber) {
            StartCoroutine(YouWon());
        }
       
    }

    public IEnumerator YouWon() {
        Debug.Log("hai vinto!");
        youWinSprite.SetActive(true);
        yield return new WaitForSeconds(5);
        
        ownedCrystals = 0;
        currentText = 0;

        SceneManager.LoadScene("MainMenu");
    }

    public void ChangeToFinalSprite(int index) {
          StartCoroutine(WaitChangeToFinalSprite(index));
    }

    public IEnumerator WaitChangeToFinalSprite(float seconds) {
        yield return new WaitForSeconds(seconds);
        
    }

    public void YouLost() {
        Debug.Log("hai perso!");
        youLoseSprite.SetActive(true);

       // Calls GoToMainMenu by name after 4 seconds.
       Invoke("GoToMainMenu", 4);
    }

    public void GoToMainMenu() {
        Debug.Log("e vai al menu principale");
        youLoseSprite.SetActive(false);
        youWinSprite.SetActive(false);
        currentText = 0;
        ownedCrystals = 0;

        SceneManager.LoadScene("MainMenu");
    }

    public IEnumerator ShowText(int index, float seconds) {

       textBoxes[index].gameObject.SetActive(true);

       yield return new WaitForSeconds(seconds);

       textBoxes[index].gameObject.SetActive(false);
      
    }

    /// <summary>
    /// Waits first, so that a paired ShowText with the same duration finishes just as this box
    /// appears.
    /// </summary>
    public IEnumerator ShowSecondText(int index, float seconds) {

         yield return new WaitForSeconds(seconds);
        
       textBoxes[index].gameObject.SetActive(true);

       yield return new WaitForSeconds(seconds);

       textBoxes[index].gameObject.SetActive(false);
       
    }
}
