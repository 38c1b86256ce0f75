/*
 * Serializable group of bool flags, one per wearable or carried item name, set in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class ChatracterWearingObjects
{
	public bool  hat, glasses, tie, bag , girlHair , horceRideHat , funkyhiar, helmet, ribban, headPhone , _suitCase , _knife , _smallGun , _bigGun;
}
