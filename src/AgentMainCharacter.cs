using UnityEngine;

/// <summary>
/// The player side of a character that carries a NavMeshAgent: while enabled the agent stays where the
/// character is, so the player's LocomotionPlayer steers.
/// </summary>
public class AgentMainCharacter : MonoBehaviour {
	void Update() {
		GetComponent<NavMeshAgent>().SetDestination(transform.position);
	}
}
