using UnityEngine;

public class HitEffect : MonoBehaviour
{
    [HideInInspector] public Vector3 m_Rot; // Hit direction and rotation.
    public AudioClip[] m_HitSounds;     // Materials that can be hit by ammo will have hit sounds.
    public float m_HitEffectLifeTime;   // How long the hit effect will last.

    void Start()
    {
        // With integer bounds the max is excluded, so every clip can be picked; the array must not
        // be empty.
        GetComponent<AudioSource>().PlayOneShot(m_HitSounds[Random.Range(0, m_HitSounds.Length)]);
        Destroy(gameObject, m_HitEffectLifeTime);
    }

    void Update()
    {

    }
}
