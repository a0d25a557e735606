/*
 * Asset holding packet loss, ping mean and ping jitter values.
 */
using UnityEngine;

public class TkdNetworkConfig : ScriptableObject
{
    [SerializeField] public float packetLoss;
    [SerializeField] public int pingMean;
    [SerializeField] public int pingJitter;
}
