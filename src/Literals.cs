/*
 * Shared string and number constants: object tags, names of messages sent through
 * BRIRIBEXLocalMessenger or SendMessage, preference keys, layer names and on-screen text, so
 * senders and receivers agree on spelling.
 */
using UnityEngine;

public class Literals : MonoBehaviour {

	/// <summary>
	/// Tag for any character in the game
	/// </summary>
	public static string MainCharacter = "MainCharacter";
	/// <summary>
	/// Tag compared with gameObject.tag, together with MainCharacter, to decide which objects may
	/// collect coconuts.
	/// </summary>
	public static string AICharacter = "AICharacter";
	public static string Coconut = "Coconut";
	public static string Respawn = "Respawn";
	/// <summary>
	/// Message name sent to a coconut's spawner on pickup; it is sent requiring a receiver, so the
	/// spawner needs a method with this name.
	/// </summary>
	public static string PickedUp = "PickedUp";
	public static string DestroyAllCoconuts = "DestroyAllCoconuts";
	public static string AddToScore = "AddToScore";
	/// <summary>
	/// Display prefix, not a key; the trailing space separates it from the number that follows.
	/// </summary>
	public static string Score = "Score: ";
	public static string Speed = "Speed";
	public static string AngularSpeed = "AngularSpeed";
	public static string Direction = "Direction";
	public static string AFunGame = "A fun game for all ages";
	public static string ClickOrTap = "Click or Tap to Continue";
	public static string StartTheGame = "StartTheGame";
	public static string RestartTheGame = "RestartTheGame";
	public static string SetSpawnLimit = "SetSpawnLimit";
	public static string CharacterName  = "CharacterName";
	public static string CharacterScore  = "CharacterScore";
	public static string Anchor = "Anchor";
	public static string StartPosition  = "StartPosition";
	public static string EndPosition = "EndPosition";
	public static string Hit = "Hit";
	public static string HelpHit = "HelpHit";
	public static string PowerHit = "PowerHit";
	public static string OffIcon = "OffIcon";
	public static string Action = "Action";
	public static int HitAction = 1;
	public static int SlideAction = 2;
	/// <summary>
	/// Receivers register for this name and handle it in a method of the same name taking a
	/// Hashtable, as MusicManager does.
	/// </summary>
	public static string SetMusicState = "SetMusicState";
	public static string SetSoundState = "SetSoundState";
	/// <summary>
	/// Suffix joined to SetMusicState or SetSoundState to form a preference key, e.g.
	/// "SetSoundStateToggleState", and also the Hashtable key holding the bool on/off value.
	/// </summary>
	public static string ToggleState = "ToggleState";
	public static string IntValue = "IntValue";
	public static string AIBrain = "AIBrain";
	/// <summary>
	/// Layer names; the constant names differ from their values, so look up the value, "HUD" or
	/// "SLIDE".
	/// </summary>
	public static string LayerHUD = "HUD";
	public static string LayerSLIDE = "SLIDE";
	public static string MoveCloud = "MoveCloud";
	public static string SwapCharacters = "SwapCharacters";
	public static string SetTarget = "SetTarget";
	public static string SetRotateTo = "SetRotateTo";
	public static string Reset = "Reset";
	public static string IconTrayOpen = "IconTrayOpen";
	public static string IconTrayWillClose = "IconTrayWillClose";
	public static string IconTrayClose = "IconTrayClose";
	public static string GearHit = "GearHit";
	public static string EndTheGame = "EndTheGame";
	public static string GamepadHighlightChanged = "GamepadHighlightChanged";
	public static string GamepadClick = "GamepadClick";
    public static int MaxMobileShaderLOD = 275;
	public static string PauseGame = "PauseGame";
	public static string ResumeGame = "ResumeGame";
	public static string FieldOfView = "FieldOfView";
    public static string Player2Camera = "Player2Camera";
    public static string SplitScreen = "SplitScreen";
    public static string ShowEmptyBasketCount = "ShowEmptyBasketCount";
    public static string NetworkCoconut = "NetworkCoconut";
    /// <summary>
    /// Preference key holding the index of the next track JukeBox will play.
    /// </summary>
    public static string NextJukeboxTrack = "NextJukeboxTrack";

    public static string OnePlayer = "OnePlayer";
    public static string TwoPlayer = "TwoPlayer";
    public static string TwoPlayerNetwork = "TwoPlayerNetwork";

    public static string StartGameOnPurchaseSuccess = "StartGameOnPurchaseSuccess";
    public static string PurchaseRefused = "Purchase refused: ";

    public enum GameType
    {
        oneplayer,
        twoplayer,
        twoplayernetwork
    }
}
