/*
 * Finds the camera tagged MainCamera at start. Each frame it draws a 1000-unit yellow debug ray
 * from the screen centre into the scene.
 */
using UnityEngine;

public class raytest : MonoBehaviour
{
    public Camera cam;

    void Start()
    {
        cam = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        int halfWidth = Screen.width / 2;
        int halfHeight = Screen.height / 2;
        Ray ray = cam.ScreenPointToRay(new Vector3(halfWidth, halfHeight));

        Debug.DrawRay(ray.origin,ray.direction * 1000, Color.yellow);
    }
}
