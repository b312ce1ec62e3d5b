/*
 * Posts the entered name and password to a login script. A reply starting with "0" stores the name
 * and points in DBManager and loads scene 1; any other reply is logged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;


public class Login : MonoBehaviour
{
    public TMP_InputField nameField;
    public TMP_InputField passwordField;
    public Button submitButton;

    public void CallLogin()
    {
        StartCoroutine(LoginPlayer());
    }

    IEnumerator LoginPlayer()
    {
        WWWForm form = new WWWForm();
        form.AddField("name", nameField.text);
        form.AddField("password", passwordField.text);

        WWW www = new WWW("http://game-server.example/sql/login-2.php", form);
        yield return www;

        if (www.text.StartsWith("0"))
        {
            DBManager.username = nameField.text;
            // Points are parsed from the field after the first null character, so a reply of "0",
            // a null, then "42" sets point to 42.
            DBManager.point = int.Parse(www.text.Split('\0')[1]); // Chek score

            SceneManager.LoadScene(1);
        }
        else
        {
            Debug.Log("User Login failed. Error #" + www.text);
        }
    }

    public void VerifyInputs()
    {
        submitButton.interactable = (nameField.text.Length >= 5 && passwordField.text.Length >= 8);
    }
}
