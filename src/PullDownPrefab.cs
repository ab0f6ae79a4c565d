/*
 * Holds the indicator transform that PullDownRefresh reads in Awake.
 */
using UnityEngine;

public class PullDownPrefab : MonoBehaviour
{
    public Transform refPrefabe;
}
