/*
 * Serializable set of per-character animation bool flags plus an int deadNumber, edited in the
 * inspector.
 */
using UnityEngine;

[System.Serializable]
public class ChatracterAnimations
{
	public bool	run,walk,dead,idle,dancing,sitting,crouch,climbingRope,shoot,withGun,psycoRun,slowRun,sitOnRoad,yelling,talkingOnPhone,girlTalking,tellingSecret,hanging,hide;
	
	public int deadNumber; 
	
}
