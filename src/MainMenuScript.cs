/*
 * Button handlers: one loads the LevelOne scene, and the other logs and quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour
{
   public void Playgame () {
       SceneManager.LoadScene("LevelOne");
   }

   public void QuitGame () {
       Debug.Log("quit");
       Application.Quit();
   }
}
