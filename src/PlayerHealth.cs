/*
 * Keeps player health in a static field that enemies lower through AttackPlayer. Each frame it
 * copies that value to the instance and fills Bar with health divided by 100; Die only logs, and
 * runs every frame while Health is below 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{

    public static int Health;
    public int HealthNow;
    public Image Bar;
    public float Filled;

    void Start()
    {
        Health = 100;
    }

    void Update()
    {
        HealthNow = Health;
        Bar.fillAmount = HealthNow / 100f;

      
        if( Health < 0)
        {
            Die();
        }
    }


    void Die()
    {
        Debug.Log("Die");
    }


    public static void AttackPlayer(int Damage)
    {

        Health -= Damage;
    }
}
