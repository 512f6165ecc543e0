using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Coordinates the sliding menu sheets. Only one of the help sheet and the quit sheet is shown at a
/// time, and the corner sheets slide out of the way while either is open and no game is running.
/// </summary>
public class SheetManager : MonoBehaviour
{
	/// <summary>
	/// true = help shown, false = help hidden
	/// </summary>
	public bool helpToggleState;
	
	/// <summary>
	/// true = quit sheet shown, false = quit sheet hidden
	/// </summary>
	public bool powerToggleState;

	/// <summary>
	/// top left sheet
	/// </summary>
	public GameObject coconutHut;

	/// <summary>
	/// middle right sheet
	/// </summary>
	public GameObject gameOver;

	/// <summary>
	/// bottom right sheet
	/// </summary>
	public GameObject endGame;

	/// <summary>
	/// top right sheet
	/// </summary>
	public GameObject startGame;

	/// <summary>
	/// middle sheet
	/// </summary>
	public GameObject helpSheet;
	
	/// <summary>
	/// confirm quit sheet
	/// </summary>
	public GameObject quitSheet;
	
	public GameManager theGameManager;

	void Start()
	{
        if (null == theGameManager)
        {
            theGameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
        }
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.HelpHit);
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.PowerHit);
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.IconTrayClose);
	}

	private void HelpHit(Hashtable a_params)
	{
		helpToggleState = !helpToggleState;
		// If the quit sheet is open, it is swapped for help and the corner sheets are left where
		// they are.
		if (powerToggleState)
		{
			powerToggleState = false;
			Slide(quitSheet, powerToggleState);
			Slide(helpSheet, helpToggleState);
		}
		else
		{
			Slide(helpSheet, helpToggleState);
			if (!theGameManager.gameIsRunning)
			{
				Slide(coconutHut, !helpToggleState);
				Slide(endGame, !helpToggleState);
				Slide(startGame, !helpToggleState);
				Slide(gameOver, !helpToggleState);
			}
		}
	}

	/// <summary>
	/// Hides the help and quit sheets when the icon tray closes.
	/// </summary>
	private void IconTrayClose(Hashtable a_params)
	{
		if (helpToggleState)
		{
			// Sends HelpHit again so the usual toggle closes help and restores the corner sheets.
			BRIRIBEXLocalMessenger.Send(Literals.HelpHit);
		}
		if (powerToggleState)
		{
			powerToggleState = false;
			Slide(quitSheet, powerToggleState);
			if (!theGameManager.gameIsRunning)
			{
				Slide(coconutHut, true);
				Slide(gameOver, true);
				Slide(endGame, true);
				Slide(startGame, true);
			}
		}
	}

	/// <summary>
	/// toggles the quit confirmation sheet
	/// </summary>
	private void PowerHit(Hashtable a_params)
	{
		// A second press while the quit sheet is open confirms: it ends the running game, or quits
		// when no game is running.
		if (powerToggleState)
		{
			powerToggleState = false;
			Slide(quitSheet, powerToggleState);
			if (theGameManager.gameIsRunning)
			{
				BRIRIBEXLocalMessenger.Send(Literals.GearHit);
				theGameManager.EndTheGame();
			}
			else
			{
				Application.Quit();
			}
		}
		else
		{
			powerToggleState = !powerToggleState;
			// Replaces the open help sheet with the quit sheet and leaves the corner sheets out of
			// view.
			if (helpToggleState)
			{
				helpToggleState = false;
				Slide(quitSheet, powerToggleState);
				Slide(helpSheet, helpToggleState);
			}
			else
			{
				Slide(coconutHut, !powerToggleState);
				Slide(gameOver, !powerToggleState);
				Slide(endGame, !powerToggleState);
				Slide(startGame, !powerToggleState);
				Slide(quitSheet, powerToggleState);
			}
		}
	}

	private void Slide(GameObject a_gameObject, bool a_toggle)
	{
		// Every sheet must have a SlideAction.
		SlideAction theAction = a_gameObject.GetComponent<SlideAction>();
		Hashtable arguments = new Hashtable();
		arguments.Add(Literals.ToggleState, a_toggle);
		theAction.Action(arguments);
	}
}
