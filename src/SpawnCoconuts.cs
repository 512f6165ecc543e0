using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns coconuts near its tree while the game runs, up to its spawn limit each match.
/// </summary>
public class SpawnCoconuts : MonoBehaviour {
	public GameObject coconut;
	public float spawnDelay = 2.0f;

	private int spawnLimit;
	private int spawnCount;
	private float timeSinceSpawn;
	private List<GameObject> coconuts = new List<GameObject>();

	void SetSpawnLimit(int a_spawnLimit) {
		spawnLimit = a_spawnLimit;
	}

	void Update() {
		if (!GameManager.sharedInstance.gameIsRunning || !BRIRIBEXNetwork.isHost()) {
			return;
		}
		timeSinceSpawn += Time.deltaTime;
		if (timeSinceSpawn < spawnDelay) {
			return;
		}
		timeSinceSpawn = 0;
		if (spawnCount >= spawnLimit || PickupManager.Full()) {
			return;
		}
		// Lands on the ground within 2 of the tree.
		Vector3 l_offset = Random.insideUnitSphere * 2;
		l_offset.y = 0;
		GameObject l_coconut = BRIRIBEXNetwork.Instantiate(coconut, transform.position + l_offset, Quaternion.identity);
		l_coconut.name = Literals.Coconut + PickupManager.nextIndex;
		l_coconut.tag = Literals.Coconut;
		CoconutBehaviour l_coconutBehaviour = l_coconut.GetComponent<CoconutBehaviour>();
		l_coconutBehaviour.spawner = transform;
		l_coconutBehaviour.availableForPickup = true;
		PickupManager.Add(l_coconut);
		coconuts.Add(l_coconut);
		spawnCount++;
	}

	/// <summary>
	/// GameManager's broadcast at each start: the new match counts afresh.
	/// </summary>
	void DestroyAllCoconuts() {
		foreach (GameObject l_coconut in coconuts.ToArray()) {
			RemoveCoconut(l_coconut);
		}
		spawnCount = 0;
		timeSinceSpawn = 0;
	}

	void PickedUp(GameObject a_coconut) {
		RemoveCoconut(a_coconut);
	}

	/// <summary>
	/// A coconut lost in the water counts as not yet spawned, so it comes again and every coconut that
	/// TreeManager counts can still be delivered.
	/// </summary>
	public void DestroyCoconutInWater(GameObject a_coconut) {
		if (RemoveCoconut(a_coconut)) {
			spawnCount--;
		}
	}

	/// <returns>false when the coconut is no longer this tree's</returns>
	private bool RemoveCoconut(GameObject a_coconut) {
		if (!coconuts.Remove(a_coconut)) {
			return false;
		}
		a_coconut.GetComponent<CoconutBehaviour>().availableForPickup = false;
		PickupManager.Remove(a_coconut);
		BRIRIBEXNetwork.Destroy(a_coconut);
		return true;
	}
}
