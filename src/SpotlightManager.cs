/*
 * Checks on a timer for the pickup the AI agent should collect next, places this object above it
 * by lightOffset, and passes that pickup to the agent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpotlightManager : MonoBehaviour {
	public Vector3		lightOffset = new Vector3(0.0F, 2.0F, 0.0F);
	public float		checkSeconds;
	public float		defaultCheckSeconds = 3.0F;
	
	bool				performCheck;
	public Agent		theAIAgent;
	public AICharacterManager		theAICharacterManager;
	static private SpotlightManager g_sharedInstance;

	void Start () {
		g_sharedInstance = this;
		int aiBrain = BRIRIBEXPreferences.GetIntForKey(Literals.AIBrain + Literals.IntValue);
		// Each brain level shortens the interval by 2 s, so with the default of 3, level 0 gives 3
		// s and level 1 gives 1 s.
		checkSeconds = defaultCheckSeconds - 2*aiBrain;
        BRIRIBEXLocalMessenger.RegisterFor(this.gameObject, Literals.AIBrain);
		performCheck = false;
        StartCoroutine(CheckForNearest());
	}

	void AIBrain(Hashtable a_params) {
		int brain = (int)a_params[Literals.IntValue];
		checkSeconds = defaultCheckSeconds - 2*brain;
	}
	
	IEnumerator CheckForNearest() {
   		while(true) {
			// Early ticks only look up the manager and its Agent. A check is requested only on
			// ticks after the manager is found.
			yield return new WaitForSeconds(checkSeconds);
			if (null == theAICharacterManager) {
				theAICharacterManager = AICharacterManager.sharedInstance;
				if (null != theAICharacterManager) {
					theAIAgent = theAICharacterManager.gameObject.GetComponent<Agent>();
				}
			} else {
				performCheck = true;
			}
		}
	}
	
	void FixedUpdate () {
		if (performCheck) {
			// The flag is cleared before searching, so each tick produces one search. The agent is
			// told the result even when no pickup is found.
			performCheck = false;
			GameObject nearest = PickupManager.NearestForCapacity(theAIAgent.gameObject, theAICharacterManager.RemainingBasketCapacity);
			if (nearest) {
				Vector3 newPosition = nearest.transform.position + lightOffset;
				transform.position = newPosition;
			}
			g_sharedInstance.theAIAgent.SetNearestCoconut(nearest);
		}
	}
}
