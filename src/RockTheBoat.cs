/*
 * Rocks the object back and forth around its starting rotation, turning each axis at dampenBy
 * degrees per second and reversing once it passes rockBy degrees from the start.
 */
using UnityEngine;

public class RockTheBoat : MonoBehaviour
{
	public Vector3 rockBy;

	public float dampenBy;
	
	private Vector3 originalRotation;

	private Vector3 direction;
	
	void Start()
	{
		originalRotation = transform.rotation.eulerAngles;
		// All axes start turning in the positive direction.
		direction = Vector3.one;
	}

	void Update()
	{
		Vector3 newRotation = transform.rotation.eulerAngles;
		newRotation.x = transform.rotation.eulerAngles.x + Time.deltaTime * dampenBy * direction.x;
		// DeltaAngle handles the 0/360 wrap: a start of 350 and a current 5 give 15, not 345.
		if (Mathf.Abs(Mathf.DeltaAngle(originalRotation.x, newRotation.x)) > rockBy.x)
		{
			direction.x = -1.0f * direction.x;
		}
		newRotation.y = transform.rotation.eulerAngles.y + Time.deltaTime * dampenBy * direction.y;
		if (Mathf.Abs(Mathf.DeltaAngle(originalRotation.y, newRotation.y)) > rockBy.y)
		{
			direction.y = -1.0f * direction.y;
		}
		newRotation.z = transform.rotation.eulerAngles.z + Time.deltaTime * dampenBy * direction.z;
		if (Mathf.Abs(Mathf.DeltaAngle(originalRotation.z, newRotation.z)) > rockBy.z)
		{
			direction.z = -1.0f * direction.z;
		}
		transform.rotation = Quaternion.Euler(newRotation);
	}
}
