/*
 * When a tagged projectile enters this object's trigger, rolls weapon-specific random damage,
 * destroys the projectile and passes the damage to the AiHealth on the same object.
 */
using UnityEngine;

public class BulletShoot : MonoBehaviour
{
    private int BulletDamage;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    private void OnTriggerEnter(Collider other)
    {
        // A collider carries one tag, so at most one branch runs per contact.
        if (other.tag == "M4A1")
        {
            // Integer Random.Range excludes its maximum, so this rolls 5 to 24.
            BulletDamage = Random.Range(5, 25);
            Destroy(other.gameObject);
            // Needs AiHealth on this GameObject; without it GetComponent returns null and this
            // throws.
            GetComponent<AiHealth>().DamageToAnt(BulletDamage);
            Debug.Log("Damage GET : " + BulletDamage);
        }
        if (other.tag == "SMG")
        {
            BulletDamage = Random.Range(5, 14);
            Destroy(other.gameObject);
            GetComponent<AiHealth>().DamageToAnt(BulletDamage);
            Debug.Log("Damage GET : " + BulletDamage);
        }
        if (other.tag == "Pistol")
        {
            BulletDamage = Random.Range(7, 35);
            Destroy(other.gameObject);
            GetComponent<AiHealth>().DamageToAnt(BulletDamage);
            Debug.Log("Damage GET : " + BulletDamage);
        }
        if (other.tag == "Magnum")
        {
            BulletDamage = Random.Range(10, 45);
            Destroy(other.gameObject);
            GetComponent<AiHealth>().DamageToAnt(BulletDamage);
            Debug.Log("Damage GET : " + BulletDamage);
        }
    }
}
