/*
 * Logs a message naming itself and the ProjectileBase when notified of a projectile collision.
 */
using UnityEngine;

public class Hitbox : MonoBehaviour
{
    void OnProjectileCollision(ProjectileBase proj)
    {
        Debug.Log(name + ": I've been hit by " + proj.name + "!");
    }
}
