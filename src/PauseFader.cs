/*
 * Fades this object's alpha to downAlpha on PauseGame and back to upAlpha on ResumeGame using
 * iTween.
 */
using UnityEngine;
using System.Collections;

public class PauseFader : MonoBehaviour
{
	public float upAlpha = 0.0f;
	public float fadeTime = 1.0f;
	public float downAlpha = 0.8f;

    void Start()
    {
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.PauseGame);
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.ResumeGame);
    }

	private void PauseGame(Hashtable a_params)
	{
		Hashtable arguments = new Hashtable();
		// Stops any running tween so a pause during a resume fade takes over from the current
		// alpha.
		iTween.Stop(gameObject);
		arguments.Add("alpha", downAlpha);
		arguments.Add(iTween.Args.time, fadeTime);
		arguments.Add("oncomplete", "PauseDone");
		arguments.Add("onCompleteTarget", gameObject);
		// Real time is used so the fade runs even if the game's time scale is changed while
		// paused.
		arguments.Add("ignoretimescale", true);
		iTween.FadeTo(gameObject, arguments);
	}

	private void ResumeGame(Hashtable a_params)
	{
		Hashtable arguments = new Hashtable();
		arguments.Add("alpha", upAlpha);
		arguments.Add(iTween.Args.time, fadeTime);
		arguments.Add("oncomplete", "ResumeDone");
		arguments.Add("onCompleteTarget", gameObject);
		arguments.Add("ignoretimescale", true);
		iTween.FadeTo(gameObject, arguments);
	}

	private void ResumeDone()
	{
		
	}

	private void PauseDone()
	{
	}
}
