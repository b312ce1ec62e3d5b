/*
 * Exposes a public method that loads a scene by its build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NewScene : MonoBehaviour
{
    public void ChangeScene(int IDscene)
    {
        SceneManager.LoadScene(IDscene);
    }
}
