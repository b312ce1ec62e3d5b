/*
 * Drives a physics projectile forward along its facing, either once in Start or on every physics
 * step, and requests its own destruction three seconds later. On contact it sends
 * OnProjectileCollision to the hit object. For objects tagged Object or Object-2 it spawns one
 * randomly chosen impact effect parented to that object, then destroys itself.
 */
using UnityEngine;

public class ProjectileBase : MonoBehaviour {
    public float force = 2000f;
    public float damage = 70f;
    public float explosionForce = 1000f;
    public float explosionRadius = 30f;

    public enum DoForce { AtStart, InFixedUpdate }
    public DoForce addForce;

    private Rigidbody rb;

    public GameObject[] impactEffect;

	// Use this for initialization
	void Start () {
        rb = GetComponent<Rigidbody>();

        if (addForce == DoForce.AtStart)
            rb.AddForce(transform.forward * force, ForceMode.Acceleration);
	}

    private void FixedUpdate()
    {
        if (addForce == DoForce.InFixedUpdate)
            rb.AddForce(transform.forward * force, ForceMode.Acceleration);

        Destroy(this.gameObject, 3);
    }

    private void OnCollisionEnter(Collision other) {
        other.gameObject.SendMessage("OnProjectileCollision", this, SendMessageOptions.DontRequireReceiver);

        int rand = Random.Range(0, impactEffect.Length);

        if (other.gameObject.tag == "Object")
        {
            Debug.Log("Hit!" + other.collider.name);

            GameObject impact = Instantiate(impactEffect[rand], transform.position, Quaternion.identity);
            impact.transform.SetParent(other.transform);
            
            Destroy(this.gameObject);
        }

        if (other.gameObject.tag == "Object-2")
        {
            Debug.Log("Hit!" + other.collider.name);

            // Unlike the Object case, the effect keeps the projectile's rotation.
            GameObject impact = Instantiate(impactEffect[rand], transform.position, transform.rotation);
            impact.transform.SetParent(other.transform);

            Destroy(this.gameObject);
        }
    }
}
