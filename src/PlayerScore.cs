/*
 * Payload for AddToScore: which character gains how many points.
 */
using UnityEngine;

public class PlayerScore : Object
{
	public string characterID;
	public int addToScore;
}
