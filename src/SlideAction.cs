using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Slides the object by moveBy (true) or back by -moveBy (false) after a delay, using real time so
/// it works while the game is paused.
/// </summary>
public class SlideAction : MonoBehaviour
{
	public float delayInBy;

	public float delayOutBy;

	public float tweenInBy = 1.0f;

	public float tweenOutBy = 1.0f;

	public Vector3 moveBy;

	private bool inoutState;

	/// <summary>
	/// Where the last slide ends, so a slide asked for while another runs starts from there.
	/// </summary>
	private Vector3 endPosition;

	void Start()
	{
		endPosition = transform.position;
	}

	public void Action(Hashtable a_params)
	{
		inoutState = (bool)a_params[Literals.ToggleState];
		// Requests made while the object is inactive are dropped, so the toggle state and the
		// actual position can drift apart.
		if (gameObject.activeSelf)
		{
			StartCoroutine(DoSlideAction());
		}
	}

	private IEnumerator DoSlideAction()
	{
		if (inoutState)
		{
			float start = Time.realtimeSinceStartup;
			while (Time.realtimeSinceStartup < start + delayOutBy)
			{
				yield return null;
			}
			// The move is relative to where the last slide ends, so true and false calls must
			// alternate; two in a row in the same direction move it twice as far.
			Vector3 newPosition = endPosition + moveBy;
			endPosition = newPosition;
			Hashtable args = new Hashtable();
			args.Add(iTween.Args.position, newPosition);
			args.Add(iTween.Args.time, tweenOutBy);
			args.Add("ignoretimescale", true);
			iTween.MoveTo(gameObject, args);
		}
		else
		{
			float start = Time.realtimeSinceStartup;
			while (Time.realtimeSinceStartup < start + delayInBy)
			{
				yield return null;
			}
			Vector3 newPosition = endPosition + (moveBy * -1f);
			endPosition = newPosition;
			Hashtable args = new Hashtable();
			args.Add(iTween.Args.position, newPosition);
			args.Add(iTween.Args.time, tweenInBy);
			args.Add("ignoretimescale", true);
			iTween.MoveTo(gameObject, args);
		}
	}
}
