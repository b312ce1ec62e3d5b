/*
 * Moves an enemy toward playerTarget with a NavMeshAgent and attacks it at close range. Each
 * physics step it measures the distance to the object named Player. At 2 or more units the enemy
 * walks. At 1.5 or less it stops and counts down a one-second cooldown, and when that runs out it
 * starts Damage. Damage plays the attack animation and, one second later, subtracts Damge from
 * PlayerHealth's static health. Health is read from an AiHealth component on the same object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using System;

public class Enemycontroller : MonoBehaviour
{

    public float _distance;


    public Transform playerTarget;

    public int speedMove;
    public NavMeshAgent agent;

    public int Count;
    public int Damge;

    public float Down;
    public bool AttackHealth;


    void Start()
    {
        // Damage is fixed for each enemy at start; the int Range excludes its maximum, so the
        // value is 5 to 14.
        Damge = UnityEngine.Random.Range(5, 15);

        agent.SetDestination(playerTarget.position);
        Down = 1f;


    }



    void Update()
    {
      


    }

    private void FixedUpdate()
    {
        _distance = Vector3.Distance(GameObject.Find("Player").transform.position, transform.position);
        agent.SetDestination(playerTarget.position);

        if (_distance >= 2 && GetComponent<AiHealth>().HealthAnt > 0)
        {
            GetComponent<Animator>().SetInteger("Walking", 1);
            GetComponent<Animator>().SetInteger("Die", 0);
            GetComponent<Animator>().SetInteger("Attack", 0);

            agent.SetDestination(playerTarget.position);

            gameObject.GetComponent<NavMeshAgent>().isStopped = false;
        }

        // Between 1.5 and 2 units neither branch runs, so the animator and agent keep their last
        // state.
        if (_distance <= 1.5f && GetComponent<AiHealth>().HealthAnt > 0)
        {

            Debug.Log("Attack");
            GetComponent<Animator>().SetInteger("Walking", 0);
            GetComponent<Animator>().SetInteger("Die", 0);
            GetComponent<Animator>().SetInteger("Alert", 1);
            gameObject.GetComponent<NavMeshAgent>().isStopped = true;


           CoolDown();


        }
        if (GetComponent<AiHealth>().HealthAnt < 0)
        {

            gameObject.GetComponent<NavMeshAgent>().isStopped = true;


        }
    }
    private void CoolDown()
    {
        if (Down >= 0)
        {
            Down -= Time.deltaTime;
        }

        if (Down < 0)
        {
            Debug.Log("Down Health");
            Down = 1f;

            StartCoroutine(Damage());
        }


    }


    IEnumerator Damage()
    {

         GetComponent<Animator>().SetInteger("Attack", 1);
        yield return new WaitForSeconds(1f);
       

        PlayerHealth.AttackPlayer(Damge);


        


    }


}
