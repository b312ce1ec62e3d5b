/*
 * At start, finds every GameObject tagged Weapon, including inactive ones. It stores them in
 * Weapon, replacing any Inspector assignment, and activates each.
 */
using UnityEngine;

public class enableweapon : MonoBehaviour
{
    public GameObject[] Weapon;
   
    void Start()
    {
        Weapon = System.Array.FindAll(FindObjectsOfType<GameObject>(true), w => w.tag == "Weapon");

        foreach (GameObject weapon in Weapon)
        {
            weapon.SetActive(true);
        
        }

        if (Weapon.Length > 0 && Weapon[0].activeInHierarchy)
        {
        
        }



    }

   

    // Update is called once per frame
    void Update()
    {
        
    }



}
