/*
 * On PowerHit, shows one texture while a game runs and another otherwise, reading the running
 * state from GameManager.
 */
using UnityEngine;
using System.Collections;

public class SetQuitTexture : MonoBehaviour
{
	public Texture quitGameInProgress;

	public Texture exitGame;

	void Start()
	{
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.PowerHit);
	}

	private void PowerHit(Hashtable a_params)
	{
		if (GameManager.sharedInstance.gameIsRunning)
		{
			guiTexture.texture = quitGameInProgress;
		}
		else
		{
			guiTexture.texture = exitGame;
		}
	}
}
