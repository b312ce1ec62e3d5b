/*
 * Counts time while count is set; after 1.5 seconds, if chec is active in the hierarchy, activates
 * every child and stops counting.
 */
using UnityEngine;

public class checkenabled : MonoBehaviour {
    public GameObject chec;
    public float timer;

    public bool count;

	// Use this for initialization
	void Start ()
    {
        count = true;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (count)
            timer += Time.deltaTime;
        if (timer >= 1.5 && chec.activeInHierarchy)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(true);
                // The reset sits inside the loop, so with no children timing continues.
                count = false;
                timer = 0.0f;
            }
        }
	}
}
