using UnityEngine;

public class enableweapon : MonoBehaviour
{
    public GameObject[] Weapon;
   
    void Start()
    {
        Weapon = GameObject.FindGameObjectsWithTag("Weapon");

        foreach (GameObject iu in Weapon)
        {
            iu.SetActive(true);
        
        }

        if (Weapon[0].activeInHierarchy)
        {
        
        }



    }

   

    // Update is called once per frame
    void Update()
    {
        
    }



}
