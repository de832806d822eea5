/*
 * One level's baskets; Serializable lets Unity store arrays of it.
 */
using UnityEngine;

[System.Serializable]
public class LevelBaskets
{
    public GameObject[] _Baskets;
}
