using UnityEngine;

/// <summary>
/// The AI's brain: walks the AI's NavMeshAgent to the coconut it is given, or home to its hut.
/// </summary>
public class Agent : MonoBehaviour {
	/// <summary>
	/// Given null, the AI goes to its own hut to deliver. Nothing happens while disabled, as in the
	/// two-player modes, where a player steers this character.
	/// </summary>
	public void SetNearestCoconut(GameObject a_coconut) {
		if (!enabled) {
			return;
		}
		NavMeshAgent l_agent = GetComponent<NavMeshAgent>();
		if (a_coconut) {
			l_agent.SetDestination(a_coconut.transform.position);
			return;
		}
		CharacterStats l_stats = GetComponent<AICharacterManager>().theCharacterStats;
		foreach (HutManager l_hut in FindObjectsOfType(typeof(HutManager))) {
			if (l_hut.theCharacterStats == l_stats) {
				l_agent.SetDestination(l_hut.transform.position);
			}
		}
	}
}
