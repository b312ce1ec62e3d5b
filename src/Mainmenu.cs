/*
 * Main menu that shows the logged-in player's name and points from DBManager. It enables register
 * and login only when logged out, and play only when logged in. Its public methods load scenes by
 * build index or log out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class Mainmenu : MonoBehaviour
{
    public bool TestGame;
    public Button register;
    public Button login;
    public Button play;

    public TMP_Text playerDisplay;
    public TMP_Text playerPoint;
    void Start()
    {
        if (DBManager.LoggedIn)
        {
            playerDisplay.text = "Player : " + DBManager.username;
            playerPoint.text = " " + DBManager.point;
        }

        // These states are set only in Start, so logging out through GoToLogout does not change
        // the buttons until the scene loads again.
        register.interactable = !DBManager.LoggedIn;
        login.interactable = !DBManager.LoggedIn;
        play.interactable = DBManager.LoggedIn;
        
    }

    public void GoToRegister()
    {
        SceneManager.LoadScene(2);                   // Game Load to Register
    }

    public void GoToLogin()
    {
        SceneManager.LoadScene(1);                   // Game Load to Login
    }
    public void GoToGame()
    {
        SceneManager.LoadScene(3);                   // Game Load to Game
    }
    public void GoToGameMulti()
    {
        SceneManager.LoadScene(4);                   // Game Load to Multiplayer Game
    }
    public void GoToLogout()
    {
        DBManager.LogOut();
    }

    public void ChangeScene(int SceneId)
    {
        SceneManager.LoadScene(SceneId);                   // Game Load
    }

    void Update()
    {
      
        // Test Go to Play
        if (TestGame)
        {
            // While TestGame is set, play is re-enabled and the message is logged on every frame.
            Debug.Log("Test on");
                play.interactable = true;

        }
    }
}
