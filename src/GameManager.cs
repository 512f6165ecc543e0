/*
 * Runs the game's lifecycle. Awake registers five OUYA system listeners and Start registers local
 * messages for starting, character swap, the icon tray and player count. StartTheGame either
 * returns to the splash screen after a game over, or spawns fresh main and AI characters at their
 * spawn points, then shows the HUD, the timer and the scores. Scores are GameScore entries kept in
 * a static list. AddToScore adds to an entry and re-sorts the list, and DisplayScores writes the
 * list out and ends the game once the collected total reaches the coconut count.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Purpose: Maintain the lifecycle of the game, handle multiple players, and update the global score
/// </summary>
public class GameManager : MonoBehaviour, OuyaSDK.IMenuButtonUpListener, OuyaSDK.IMenuAppearingListener, OuyaSDK.IPauseListener, OuyaSDK.IResumeListener, OuyaSDK.IJoystickCalibrationListener {
	public IconValue 			theSplitScreen;
	
	public Literals.GameType	gameType = Literals.GameType.oneplayer;
	
	public bool 				gameIsPaused = false;
	
	public GameObject theSplashImage;
	public GameObject theGameOverImage;
	public GameObject theStartArrow;
	public GameObject theGameOverArrow;
	
	public GameObject theMCSpawnPoint;
	
	public GameObject theMC;
	public GameObject theAISpawnPoint;
	public GameObject theAI;
	public GameObject theScore;
	
	public CharacterStats theCharacterStats;
	
	public GameObject theMainCamera;
	public GameObject theStartCamera;
	
	public GameObject allTrees;
	
	public GameObject theStartObjectToFollow;
	public GameObject theHUD;
	public GameObject theGameTime;
	
	public int currentCharacter;
	public int nextCharacter;
	
	public GameObject[] characters;
	public GameObject[] characters_AI;
	
	/// <summary>
	/// A value of -1 means the coconuts have not been counted yet. DisplayScores counts them lazily
	/// whenever this is zero or below, then caches the count.
	/// </summary>
	private int coconutsInGame = -1;
	
	public bool gameIsRunning;
	public bool gameIsOver;

	/// <summary>
	/// These fields are static, so every GameManager instance shares the same players table and the
	/// same score list.
	/// </summary>
	private static GameManager g_sharedInstance;
	private static Hashtable g_players;
	private static List<GameScore> g_scores;

	private void OnePlayer(Hashtable a_params) {
		gameType = Literals.GameType.oneplayer;
	}	
	
	private void TwoPlayer(Hashtable a_params) {
		gameType = Literals.GameType.twoplayer;
	}
	
	private void TwoPlayerNetwork(Hashtable a_params) {
		gameType = Literals.GameType.twoplayernetwork;
	}
	
	/// <summary>
	/// Awake assigns this. Other components, such as GamepadHighlight, read gameIsPaused through
	/// it.
	/// </summary>
	public static GameManager sharedInstance {
		get { return g_sharedInstance; }
		set { g_sharedInstance = value; }
	}
	
	/// <summary>
	/// Created on first access, so callers never receive null.
	/// </summary>
	private Hashtable players {
		get {
			if (g_players == null) {
				g_players = new Hashtable();
			}
			return g_players;
		}
    }
	
    private List<GameScore> scores {
		get {
			if (g_scores == null) {
				g_scores = new List<GameScore>();
			}
			return g_scores;
        }
		set {
			g_scores = value;
        }
    }

	public void Add(string characterID, string characterName) {
		Add(characterID, characterName, 0);
    }
	
    /// <summary>
    /// An Id that is already in the list is rejected with an error log, and the existing entry and
    /// its score stay unchanged.
    /// </summary>
    public void Add(string characterID, string characterName, int characterScore) {
		Debug.Log(characterID + "/" + characterName + "/" + characterScore);
        GameScore gameScore = scores.Find(sk => sk.Id == characterID);
		
		if (!object.ReferenceEquals(null, gameScore)) {
			Debug.LogError("The character already exists: " + characterID);
			return;
		}
		
		if (object.ReferenceEquals(null, gameScore)) {
			gameScore = new GameScore(characterID, characterName, characterScore);
            scores.Add(gameScore);
		}
    }

    /// <summary>
    /// Returns the removed entry's score, or 0 when no entry has that Id. RemoveAll drops every
    /// entry that carries the Id.
    /// </summary>
    public int Remove(string characterID) {
        int value = 0;
		GameScore gameScore = scores.Find(sk => sk.Id.Equals(characterID));
		if (!object.ReferenceEquals(null, gameScore)) {
			value = gameScore.Value;
			scores.RemoveAll(x => x.Id == characterID);
		}
		return value;
    }
	
	/// <summary>
	/// Undoes the five registrations made in Awake, in matching pairs.
	/// </summary>
	void OnDestroy()
	{
		OuyaSDK.unregisterJoystickCalibrationListener(this);
		OuyaSDK.unregisterMenuButtonUpListener(this);
		OuyaSDK.unregisterMenuAppearingListener(this);
		OuyaSDK.unregisterPauseListener(this);
		OuyaSDK.unregisterResumeListener(this);
	}
	
	// Unity 
	void Awake() 
	{
        // Without a GameObject named after the OuyaGameObject type, this loads scene 0 and
        // returns. In that case no listener is registered and sharedInstance is left unset.
        var ouyaGameObject = GameObject.Find(typeof(OuyaGameObject).ToString());
        if (null == ouyaGameObject)

        {
            Application.LoadLevel(0);
            return;
        }

        OuyaSDK.registerJoystickCalibrationListener(this);
		OuyaSDK.registerMenuButtonUpListener(this);
		OuyaSDK.registerMenuAppearingListener(this);
		OuyaSDK.registerPauseListener(this);
		OuyaSDK.registerResumeListener(this);

		// On mobile players the global shader LOD is capped at Literals.MaxMobileShaderLOD.
		if( Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.IPhonePlayer ||
           Application.platform == RuntimePlatform.WP8Player) {
			Shader.globalMaximumLOD = Literals.MaxMobileShaderLOD;
		}
		
		sharedInstance = this;
		
		Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> " + theMC);
		// If no main character was assigned, one is found by tag, and the stats are taken from
		// that character's parent.
		if (null == theMC) {
			theMC = GameObject.FindWithTag(Literals.MainCharacter);
			if (theMC) {
				theCharacterStats = theMC.transform.parent.GetComponent<CharacterStats>();
			}
		}
		
	}
	
	void Start() {
		Input.ResetInputAxes();
		
		// The key used here matches the one IconValue saves for a messageToSend of SwapCharacters,
		// so the last chosen character is restored.
		currentCharacter 		= BRIRIBEXPreferences.GetIntForKey(Literals.SwapCharacters + Literals.IntValue);
		nextCharacter			= currentCharacter;
		
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.StartTheGame);
		
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.StartGameOnPurchaseSuccess);
		
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.SwapCharacters);
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.IconTrayOpen);
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.IconTrayClose);
		
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.OnePlayer);
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.TwoPlayer);
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.TwoPlayerNetwork);
    }
	/// <summary>
	/// Called after a purchase succeeds, this re-enters StartTheGame. At that point the ownership
	/// check passes.
	/// </summary>
	private void StartGameOnPurchaseSuccess(Hashtable a_params) {
		StartTheGame(a_params);
	}
	
	private void StartTheGame(Hashtable a_params) {
		
		// Any mode other than one player needs the default product. Without it, the purchase flow
		// starts and the game does not.
		if ((Literals.GameType.oneplayer != gameType) && (!BRIRIBEXPurchase.sharedInstance.OwnDefaultProduct())) {
			BRIRIBEXPurchase.sharedInstance.PurchaseDefaultProduct();
			return;
		}
		
		
		// After a game over, the first start request only restores the splash state and sends
		// RestartTheGame. A second request is needed to actually begin play.
		if (true == gameIsOver) {
			theGameOverArrow.SetActive(false);
			theStartArrow.SetActive(true);
			
			gameIsOver = false;
			
			theSplashImage.SetActive(true);
			theGameOverImage.SetActive(false);
			theScore.SetActive(false);
			theGameTime.SetActive(false);
			
			theStartObjectToFollow.SetActive(true);
			
			theMainCamera.SetActive(false);
			theStartCamera.SetActive(true);
			ClickToStartTheGame theCTSTG = GameObject.FindObjectOfType(typeof(ClickToStartTheGame)) as ClickToStartTheGame;
			theCTSTG.didClick = false;
			
			BRIRIBEXLocalMessenger.Send(Literals.RestartTheGame);
			return;
		}
		
		// Scores are set to zero, but the entries themselves are kept.
		ClearScores();
		
		theStartObjectToFollow.SetActive(false);
		theSplashImage.SetActive(false);
		theStartArrow.SetActive(false);
		theGameOverArrow.SetActive(false);
		
		theMainCamera.SetActive(true);
		theStartCamera.SetActive(false);
		
		theScore.SetActive(true);
		theHUD.SetActive(true);
		
		// The DestroyAllCoconuts message is broadcast down the whole tree hierarchy.
		allTrees.BroadcastMessage(Literals.DestroyAllCoconuts);
		
		// Applies any character choice that was stored while no game was running.
		SwapCharactersInternal(currentCharacter, nextCharacter);
		
		// Any existing main character is destroyed first, then the selected prefab is spawned as a
		// child of the spawn point.
		theMC = GameObject.FindGameObjectWithTag(Literals.MainCharacter);
		if (theMC) {
			GameObject.Destroy(theMC);
			theMC = null;
		}
		theMC = Instantiate(characters[currentCharacter], theMCSpawnPoint.transform.position, theMCSpawnPoint.transform.rotation) as GameObject;
		theMC.transform.parent = theMCSpawnPoint.transform;
		theMC.SetActive(true);
		
		// The stats come from the spawn point object, not from the spawned character.
		theCharacterStats = theMCSpawnPoint.transform.GetComponent<CharacterStats>();
		
		MainCharacterManager MCM = theMC.GetComponent<MainCharacterManager>();
		MCM.theCharacterStats = theCharacterStats;
		
		
		theAI = GameObject.FindGameObjectWithTag(Literals.AICharacter);
		if (theAI) {
			GameObject.Destroy(theAI);
			theAI = null;
		}
		// The AI is always spawned from the first AI prefab.
		theAI = Instantiate(characters_AI[0], theAISpawnPoint.transform.position, theAISpawnPoint.transform.rotation) as GameObject;
		theAI.transform.parent = theAISpawnPoint.transform;
		theAI.SetActive(true);
		
		AICharacterManager AICM = theAI.GetComponent<AICharacterManager>();
		AICM.theCharacterStats = theAISpawnPoint.transform.GetComponent<CharacterStats>();
		
		theMainCamera.GetComponent<Camera>().enabled = true;
		
		// In one-player mode the AI keeps Agent and loses the two player-control components. In
		// any other mode Agent is turned off, and if split screen is at 0 it is switched on; Hit
		// steps the value to 1 when maxValue is 1.
		if (Literals.GameType.oneplayer == gameType) {
			LocomotionPlayer theLocomotionPlayer = theAI.GetComponent<LocomotionPlayer>();
			if (theLocomotionPlayer) {
				theLocomotionPlayer.enabled = false;
			}
			
			AgentMainCharacter theAgentMainCharacter = theAI.GetComponent<AgentMainCharacter>();
			if (theAgentMainCharacter) {
				theAgentMainCharacter.enabled = false;
			}
		} else {
			Agent theAgent = theAI.GetComponent<Agent>();
			if (theAgent) {
				theAgent.enabled = false;
			}
			
			if (0 == theSplitScreen.currentValue) {
				theSplitScreen.Hit();
			}
		}		

		// This flag has to be set before the timer object is enabled. GameTime's loop and
		// DisplayScores both stop at once while the flag is false.
		gameIsRunning = true;
		
		theGameTime.SetActive(true);
		
		DisplayScores();
		
		BRIRIBEXLocalMessenger.Send(Literals.ShowEmptyBasketCount);
		MCM.ShowEmptyBasketCount(new Hashtable());
	}
	
	/// <summary>
	/// Setting gameIsOver makes the next StartTheGame call reset to the splash screen instead of
	/// starting play.
	/// </summary>
	public void EndTheGame() {
        theGameOverImage.SetActive(true);
		theGameOverArrow.SetActive(true);
		
		gameIsRunning = false;
		gameIsOver = true;
		
		ClickToStartTheGame theCTSTG = GameObject.FindObjectOfType(typeof(ClickToStartTheGame)) as ClickToStartTheGame;
		theCTSTG.didClick = false;
    }

	private void ClearScores() {
		foreach (GameScore gameScore in scores) {
			gameScore.Value = 0;
		}
    }

	/// <summary>
	/// An unknown character Id is logged and ignored. After each addition the list is re-sorted so
	/// the highest score is listed first.
	/// </summary>
	private void AddToScore(PlayerScore a_score) {
		GameScore gameScore = scores.Find(sk => sk.Id.Equals(a_score.characterID));
		
		if (object.ReferenceEquals(null, gameScore)) {
			Debug.LogError("The score does not exist: " + a_score.characterID);
			return;
		}
		
		gameScore.Value += a_score.addToScore;
		scores.Sort(new ScoreByDescendingValueComparer());
		
		DisplayScores();
	}
	
	public void DisplayScores() {
		if (false == gameIsRunning) {
			return;
		}
		
		int 	totalValue = 0;
		string 	outputString = string.Empty;
		
		// If CountCoconuts returns 0, the check on the remaining count fails and the game ends on
		// the first display.
		if (coconutsInGame <= 0) {
			coconutsInGame = allTrees.GetComponent<TreeManager>().CountCoconuts();
		}
		
		foreach (GameScore gameScore in scores) {
			outputString += gameScore.ToString() + "\n";
			totalValue += gameScore.Value;
		}
		// For example, with 20 coconuts and scores of 7 and 5, the text is "A: 7\nB: 5\nLeft: 8".
		// Once the scores add up to 20, EndTheGame runs and the text shows only the scores.
		if (coconutsInGame - totalValue > 0) {
			outputString += "Left: " + (coconutsInGame - totalValue);
		} else {
			EndTheGame();
		}
		
		theScore.GetComponent<GUIText>().text = outputString;
	}
	
	/// <summary>
	/// The choice is always recorded. While no game is running it only takes effect at the next
	/// StartTheGame.
	/// </summary>
	private void SwapCharacters(Hashtable a_params) {
		nextCharacter = (int)a_params[Literals.IntValue];
		
		if (false == gameIsRunning) {
			return;
		}
		
		Vector3 oldPosition 	= theMC.transform.position;
		Quaternion oldRotation 	= theMC.transform.rotation;
		
		SwapCharactersInternal(currentCharacter, nextCharacter);
		
		// The old character is untagged before Destroy, which completes only at the end of the
		// frame. Without this, tag lookups in the same frame, such as in IconValue, could still
		// find it.
		GameObject oldGO = theMC;
		oldGO.tag = "Untagged";
		Destroy(oldGO);
		
		theMC = Instantiate(characters[currentCharacter], theMCSpawnPoint.transform.position, theMCSpawnPoint.transform.rotation) as GameObject;
		theMC.transform.parent = theMCSpawnPoint.transform;
		theMC.SetActive(true);
		
		MainCharacterManager MCM 	= theMC.GetComponent<MainCharacterManager>();
		MCM.theCharacterStats 		= theCharacterStats;
		
		theMC.transform.position	= oldPosition;
		theMC.transform.rotation	= oldRotation;
		
		theMainCamera.SendMessage(Literals.Reset);
	}
	
	/// <summary>
	/// a_current is not read. Only the next index is applied.
	/// </summary>
	private void SwapCharactersInternal(int a_current, int a_next) {
		currentCharacter = a_next;		
	}

	public void OuyaMenuButtonUp()
	{
		Debug.Log(MethodBase.GetCurrentMethod().ToString());
		// Each release of the menu button flips cursor visibility.
		m_showCursor = !m_showCursor;
		Debug.Log(string.Format("OuyaMenuButtonUp: m_showCursor: {0}", m_showCursor));
		OuyaSDK.OuyaJava.JavaShowCursor(m_showCursor);
	}

	public void OuyaMenuAppearing()
	{
		Debug.Log(MethodBase.GetCurrentMethod().ToString());
	}

	public void OuyaOnPause()
	{
		Debug.Log(MethodBase.GetCurrentMethod().ToString());
	}
	
	public void OuyaOnResume()
	{
		Debug.Log(MethodBase.GetCurrentMethod().ToString());
	}

	public void OuyaOnJoystickCalibration()
	{
		Debug.Log(MethodBase.GetCurrentMethod().ToString());
	}

	private bool m_showCursor = false;
	
	private void IconTrayOpen(Hashtable a_params) {
		gameIsPaused = true;
		BRIRIBEXLocalMessenger.Send(Literals.PauseGame);
		// The time scale is set to 0.01 rather than 0, so the game slows almost to a stop without
		// fully halting.
		Time.timeScale = 0.01f;
	}
	
	private void IconTrayClose(Hashtable a_params) {
		gameIsPaused = false;
		BRIRIBEXLocalMessenger.Send(Literals.ResumeGame);
		Time.timeScale = 1.0f;
	}
}

/// <summary>
/// The null checks elsewhere in this file use ReferenceEquals, which bypasses the == operator that
/// UnityEngine.Object overloads. Each setter returns early when the new value equals the current
/// one.
/// </summary>
public class GameScore : UnityEngine.Object {
	private string m_id;
	private string m_name;
	private int m_value;

	public GameScore() {
	}

    public GameScore(string a_id, string a_name, int a_value) {
		this.m_id = a_id;
		this.m_name = a_name;
		this.m_value = a_value;
    }

    public string Name {
        get { return m_name; }
        set {
			if (m_name == value) {
				return;
			}

			m_name = value;
        }
    }

    public int Value {
        get { return m_value; }
        set {
			if (m_value == value) {
				return;
			}

			m_value = value;
        }
    }

    public string Id {
        get { return m_id; }
        set {
			if (m_id == value) {
				return;
			}
			m_id = value;
        }
    }

	public override string ToString() {
		string text = string.Format("{0}: {1}", this.Name, this.Value);
		return text;
    }
}

/// <summary>
/// Comparing y to x gives descending order, so scores of 3 and 7 sort as 7 first.
/// </summary>
public class ScoreByDescendingValueComparer : IComparer<GameScore>
{
	public int Compare(GameScore x, GameScore y)
	{
		return y.Value.CompareTo(x.Value);
    }
}
