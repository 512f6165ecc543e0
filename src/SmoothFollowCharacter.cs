using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow Main Character")]
public class SmoothFollowCharacter : MonoBehaviour 
{
	public string characterTag;
	public Transform target;
	public Transform rotateTo;
	public float distance = 2.75f;
	public float height = 2.5f;
	public float heightDamping = 2.0f;
	public float rotationDamping;
	public float lookAtAngle;
	
	public void Start()
	{
		if(characterTag == string.Empty)
		{
			characterTag = Literals.MainCharacter;
		}
		Reset();
	}
	
	/// <summary>
	/// Unity also calls Reset in the editor when the component is added or reset.
	/// </summary>
	public void Reset()
	{
		var _character = GameObject.FindGameObjectWithTag(characterTag);
		if(_character)
		{
			rotateTo = _character.transform;
			// This looks for a child named "Target" under the tagged object.
			target = rotateTo.FindChild("Target");
		}
	}
	
	public void LateUpdate ()
	{
		GameObject _newGameObject = null;
		if (!rotateTo)
		{
			//find and set the rotateTo
			_newGameObject = GameObject.FindGameObjectWithTag(characterTag);
			if(_newGameObject)
			{
				rotateTo = _newGameObject.transform;
			}
			// It returns after a lookup, so following starts on a later frame.
			return;
		}
		if( !target)
		{	//Find and set the target
			target = rotateTo.FindChild("Target");
			return;
		}
		// Calculate the current rotation angles
		var wantedRotationAngle = rotateTo.eulerAngles.y;
		// The Lerp factor is damping times deltaTime: heightDamping 2 at 60 fps closes about 3% of
		// the height gap per frame.
		var wantedHeight = target.position.y + height;

		var currentRotationAngle = lookAtAngle;
		if(currentRotationAngle < 0)currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		transform.position = target.position;
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		var _LookAtZ = transform.eulerAngles.z;
		transform.LookAt (target);
		transform.rotation = Quaternion.Euler(transform.eulerAngles.x,transform.eulerAngles.y,_LookAtZ);
	}
	
	public void SetTarget (Transform a_transform)
	{
		target = a_transform;
	}
	
	public void SetRotateTo (Transform a_transform)
	{
		rotateTo = a_transform;
	}
	
}
