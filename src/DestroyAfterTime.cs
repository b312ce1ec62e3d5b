using UnityEngine;

public class DestroyAfterTime : MonoBehaviour
{
    public float time;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Removal waits until the object has no parent, then takes time seconds.
        if (transform.parent == null)
            Destroy(this.gameObject, time);
    }
}
