using UnityEngine;

public class CoconutSeeker : MonoBehaviour {
	private NavMeshAgent m_agent;
	private GameObject m_mainCharacter;

	// Use this for initialization
	void Start () {
		m_mainCharacter = GameObject.FindGameObjectWithTag(Literals.MainCharacter);
		m_agent = GetComponent<NavMeshAgent>();
		// The agent halts 3 units short of the main character instead of pushing into it.
		m_agent.stoppingDistance = 3.0f;
	}
	
	// Update is called once per frame
	void Update () {
		// Re-targeted every frame, so the seeker keeps following a moving character.
		m_agent.SetDestination(m_mainCharacter.transform.position);
	}
}
