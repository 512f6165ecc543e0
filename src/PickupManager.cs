/*
 * Keeps one static list of coconuts available for pickup, shared by every caller, plus the scene's
 * instance, set in Start, whose maxAllowed caps the list. Callers add and remove entries, check
 * Full before adding, and ask NearestForCapacity for the closest coconut a basket can still hold.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PickupManager : MonoBehaviour
{
    private static PickupManager g_sharedInstance;

	private static ArrayList g_availablePickups;

	public static int g_nextIndex = -1;

	public static int g_maxIndex = 32767;


	public int maxAllowed = 10;

	public static PickupManager sharedInstance {
		get {
			return g_sharedInstance;
		}
	}

	public static ArrayList availablePickups {
		get {
            if (null == g_availablePickups)
            {
				g_availablePickups = new ArrayList();
			}
			return g_availablePickups;
		}
	}

	/// <summary>
	/// Each read advances the counter: the first read gives 0, and after 32766 it wraps to 0, so
	/// values stay in 0..32766.
	/// </summary>
	public static int nextIndex {
		get {
			g_nextIndex++;
			if (g_nextIndex == g_maxIndex) {
				g_nextIndex = 0;
			}
			return g_nextIndex;
		}
	}

	/// <returns>true if we should stop adding pickups</returns>
	public static bool Full() {
        // Needs the instance's Start to have run, since maxAllowed is read from it.
        return sharedInstance.maxAllowed <= availablePickups.Count;
	}

    /// <returns>how many pickups are in the list</returns>
    public static int Count()
    {
        return availablePickups.Count;
    }

    public static int Add(GameObject a_gameObject)
    {
        availablePickups.Add(a_gameObject);
        return availablePickups.Count;
    }
	
	public static int Remove(GameObject a_gameObject)
	{
		availablePickups.Remove(a_gameObject);
		return availablePickups.Count;
	}

	public static GameObject NearestForCapacity(GameObject a_gameObject, int a_capacity)
    {
        float distance = float.PositiveInfinity;
        float bestDist = float.PositiveInfinity;
        GameObject nearestCoconut = null;
        Vector3 position = a_gameObject.transform.position;
        foreach (GameObject go in availablePickups)
        {
            CoconutBehaviour theCoconutBehaviour = null;
            // Destroyed entries test false and are skipped.
            if (go)
            {
                theCoconutBehaviour = go.GetComponent<CoconutBehaviour>();
            }
            if (theCoconutBehaviour)
            {
                // Dry coconuts cost 1 and wet ones 2; with capacity 1 only dry ones are
                // considered, and null is returned when none fits.
                int theCoconutValue = 1;
                if (theCoconutBehaviour.isWet)
                {
                    theCoconutValue = 2;
                }
                if (theCoconutValue <= a_capacity)
                {
                    distance = Vector3.Distance(position, go.transform.position);
                    if (distance < bestDist)
                    {
                        bestDist = distance;
                        nearestCoconut = go;
                    }
                }
            }
        }
        return nearestCoconut;
    }

	void Start()
	{
        g_sharedInstance = this;
    }
}
