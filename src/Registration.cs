/*
 * Posts the entered name and password to a registration script. It loads scene 0 when the reply is
 * exactly "0" and otherwise logs the reply.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class Registration : MonoBehaviour
{
    public TMP_InputField nameField;
    public TMP_InputField passwordField;
    public TMP_InputField password2Field;
    public Button submitButton;
   
    public void CallRegister()
    {
        StartCoroutine(Register());
    }

    IEnumerator Register()
    {
        WWWForm form = new WWWForm();
        form.AddField("name", nameField.text);
        // Only the first password field is sent; the second is checked only by VerifyInputs.
        form.AddField("password", passwordField.text);

        WWW www = new WWW("http://game-server.example/sql/register.php", form);
        yield return www;

        if(www.text == "0")
        {

            Debug.Log("User created successfully.");
            SceneManager.LoadScene(0);
        }
        else
        {
            Debug.Log("Use creation Failed. Error" + www.text);
        }
    }

    public void VerifyInputs()
    {
        // Requires a name of 5 or more characters, a password of 8 or more, and both password
        // fields equal.
        submitButton.interactable = (nameField.text.Length >= 5 && passwordField.text.Length >= 8 && password2Field.text == passwordField.text);
    }
}
