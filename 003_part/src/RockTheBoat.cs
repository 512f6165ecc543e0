using UnityEngine;

/// <summary>
/// Rocks the object back and forth on each axis within ±rockBy of its starting Euler angles, at
/// dampenBy degrees per second.
/// </summary>
public class RockTheBoat : MonoBehaviour
{
	public Vector3 rockBy;

	public float dampenBy;
	
	private Vector3 originalRotation;

	private Vector3 direction;
	
	void Start()
	{
		originalRotation = transform.rotation.eulerAngles;
		// All axes start out moving in the positive direction.
		direction = Vector3.one;
	}

	void Update()
	{
		Vector3 newRotation = transform.rotation.eulerAngles;
		newRotation.x = transform.rotation.eulerAngles.x + Time.deltaTime * dampenBy * direction.x;
		// Euler angles are read back in 0–360, so a range that crosses 0 can wrap and flip
		// direction early.
		if (newRotation.x < originalRotation.x - rockBy.x || newRotation.x > originalRotation.x + rockBy.x)
		{
			direction.x = -1.0f * direction.x;
		}
		newRotation.y = transform.rotation.eulerAngles.y + Time.deltaTime * dampenBy * direction.y;
		if (newRotation.y < originalRotation.y - rockBy.y || newRotation.y > originalRotation.y + rockBy.y)
		{
			direction.y = -1.0f * direction.y;
		}
		newRotation.z = transform.rotation.eulerAngles.z + Time.deltaTime * dampenBy * direction.z;
		if (newRotation.z < originalRotation.z - rockBy.z || newRotation.z > originalRotation.z + rockBy.z)
		{
			direction.z = -1.0f * direction.z;
		}
		transform.rotation = Quaternion.Euler(newRotation);
	}
}
