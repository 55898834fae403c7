/*
 * Names two queue orderings: round-robin with value 1 and priority with value 2.
 */
using UnityEngine;

public enum AdNetworkQueueType{
	RoundRobin = 1 ,
	Priority = 2
}
