using UnityEngine;
using UnityEngine.UI;

public class AiHealth : MonoBehaviour
{
    /// <summary>
    /// Each ant's own health; DamageToAnt lowers only this ant's.
    /// </summary>
    public int HealthAnt;
    public int HealthNow;
    public Image Bar;
    public float Filled;

    public bool Die;
    public float cooldown;

    // Start is called before the first frame update
    void Start()
    {
        HealthAnt = 100;
        Filled = 1;
        cooldown = 10;
    }

    // Update is called once per frame
    void Update()
    {
        HealthNow = HealthAnt;
        // For example, 75 health fills three quarters of the bar.
        Bar.fillAmount = HealthNow / 100f;
        if (HealthAnt > 100)
        {
            HealthAnt = 100;
        }
        // Health of exactly zero does not trigger death.
        if (HealthAnt < 0)
        {
            Die = true;
            GetComponent<Animator>().SetInteger("Attack", 0);
            GetComponent<Animator>().SetInteger("Die", 1);
        }
        if (Die == true)
        {
            cooldown -= Time.deltaTime;
        }
        // The cooldown starts at 10, so removal comes about ten seconds after death.
        if (cooldown < 0)
        {
            Destroy(this.gameObject);
            SpawnEnemy.confirmKilled++;
        }
    }
    public void DamageToAnt(int Damage)
    {
        HealthAnt = HealthAnt - Damage;
    }
}
