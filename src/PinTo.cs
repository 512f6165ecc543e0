/*
 * Keeps this object at a fixed fraction of the screen, as seen by its camera, rechecking the
 * screen width every checkSeconds of real time and repositioning when it changes.
 */
using System.Collections;
using UnityEngine;

public class PinTo : MonoBehaviour
{
	public Vector2 relativePinPosition;

	public Camera theCamera;

	public GameObject theAnchor;

	public float checkSeconds = 1.0f;

	private Vector3 objectPosition;

	private int screenWidth;
	
	void Start()
	{
		if (null == theCamera)
		{
			theCamera = transform.parent.gameObject.GetComponent<Camera>();
		}
		StartCoroutine(AdjustScale());
		DoReposition();
	}

	private IEnumerator AdjustScale()
	{
		while (true)
		{
			float start = Time.realtimeSinceStartup;
			while (Time.realtimeSinceStartup < start + checkSeconds)
			{
				yield return null;
			}
			if (screenWidth != Screen.width)
			{
				DoReposition();
			}
		}
	}

	private void DoReposition()
	{
		// Skipped while the anchor is being tweened.
		if (null != theAnchor)
		{
			iTween tween = theAnchor.GetComponent<iTween>();
			if (null != tween)
			{
				return;
			}
		}
		screenWidth = Screen.width;
		objectPosition = theCamera.WorldToScreenPoint(transform.position);
		// relativePinPosition.y counts from the top: y 0.25 on an 800-pixel-high screen gives 600;
		// the depth stays the same.
		Vector3 theNewPosition = new Vector3(Screen.width * relativePinPosition.x, Screen.height * (1 - relativePinPosition.y), objectPosition.z);
		transform.position = theCamera.ScreenToWorldPoint(theNewPosition);
	}
}
