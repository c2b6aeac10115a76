/*
 * Keeps the singleton root, with every singleton parented under it, alive across scene loads.
 */
using UnityEngine;

namespace CasualLib
{
    public class SingletonRoot : MonoBehaviour
    {
        void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
