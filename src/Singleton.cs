/*
 * Generic base for MonoBehaviours that keeps the first awakened instance in the static Instance.
 * Later instances log an error but still run OnAwake.
 */
using UnityEngine;
using System;
using Random = System.Random;


public abstract class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    public static T Instance { get; private set; }

    protected virtual void Awake()
    {
        if (Instance == null)
            Instance = (T)this;
        else
            Debug.LogError("Got a second instance of the class " + GetType());

        OnAwake();
    }

    protected virtual void OnAwake()
    {
        //No need to do anything here, just override.
    }
}
