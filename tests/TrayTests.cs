/*
 * Tests the icon tray and the helpers around it: the tray's slide, pause and idle return, its
 * music, sound, help and power icons, the jukebox, the scene effects, the local messenger,
 * preferences, the network helpers and console events. Most tests wait 0.6 s, open the tray with a
 * click at 1152 648 and allow 1.1 s for the slide before clicking icons by their screen positions.
 * Probe, Near, At and Shown read messages, positions and icon state.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TrayTests
{
	/// <summary>
	/// Counts the Ping and IconTrayWillClose messages it takes and keeps the fog setting its camera renders with.
	/// </summary>
	private class Probe : MonoBehaviour
	{
		public int count;
		/// <summary>
		/// Starts true, so a false value shows that OnPreRender ran while fog was off.
		/// </summary>
		public bool fog = true;

		private void Ping() { count++; }

		private void IconTrayWillClose() { count++; }

		private void OnPreRender() { fog = RenderSettings.fog; }
	}

	private static void Near(Vector3 a_expected, string a_name)
	{
		Vector3 l_actual = Game.Find(a_name).transform.position;
		Assert.True(Vector3.Distance(a_expected, l_actual) < 0.01f, a_name + " at " + l_actual + ", not " + a_expected);
	}

	private static Vector3 At(string a_name) { return Game.Find(a_name).transform.position; }

	/// <summary>
	/// An icon counts as on when its off icon child is inactive.
	/// </summary>
	private static bool Shown(string a_icon) { return Game.Find(a_icon).transform.Find(Literals.OffIcon).gameObject.activeSelf == false; }

	[Fact]
	public void TheGearAndTheMenuButtonSlideTheTrayAndPauseTheGame()
	{
		Game.Launch();
		GUITexture l_fader = Game.Get<GUITexture>("PauseFader");
		ScaleAndPositionGUITexture l_marker = Game.Get<ScaleAndPositionGUITexture>("ModeMarker");
		// The marker's x is kept to show that the D-pad goes to the tray, not to the mode marker,
		// while the tray is out.
		float l_x = l_marker.position.x;
		Game.Do("wait 0.6", "click 1152 648", "wait 1.1", "pad BUTTON_DPAD_LEFT");
		Near(At("EndPosition"), "Anchor");
		Assert.True(GameManager.sharedInstance.gameIsPaused);
		// Pausing slows time to 0.01 rather than 0 and fades the screen to alpha 0.8.
		Assert.Equal(0.01f, Time.timeScale);
		Assert.Equal(0.8f, l_fader.color.a, 3);
		Assert.Equal(l_x, l_marker.position.x);
		Game.Do("pad BUTTON_MENU", "wait 2.1");
		// The D-pad moved the highlight to the AI brain icon, which the menu button selected on closing.
		Assert.Equal(1, Game.Get<IconValue>("AIBrainIcon").currentValue);
		Near(At("StartPosition"), "Anchor");
		Assert.False(GameManager.sharedInstance.gameIsPaused);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0f, l_fader.color.a, 3);
	}

	[Fact]
	public void ThePadMovesTheHighlightAndSelectsAndAClickHitsAnIcon()
	{
		Game.Launch();
		Game.Do("wait 0.6", "click 1152 648", "wait 1.1");
		Transform l_highlight = Game.Find("Highlight").transform;
		float l_x = l_highlight.position.x;
		Game.Do("pad BUTTON_DPAD_LEFT");
		Assert.True(l_highlight.position.x < l_x);
		// Three D-pad rights and a stick push, four steps from there, land on the music icon.
		Game.Do("pad BUTTON_DPAD_RIGHT", "pad BUTTON_DPAD_RIGHT", "pad BUTTON_DPAD_RIGHT", "stick AXIS_LS_X 1", "wait 0.1");
		Assert.Equal("MusicIcon", l_highlight.parent.name);
		// BUTTON_O selects the highlighted icon and turns the music off; 684 540 is then clicked
		// directly and switches help on.
		Game.Do("pad BUTTON_O");
		Assert.False(Shown("MusicIcon"));
		Game.Do("click 684 540");
		Assert.True(Game.Get<SheetManager>("Sheets").helpToggleState);
	}

	[Fact]
	public void TheMusicAndSoundIconsSwitchAndSaveAndTheOneShotsFollow()
	{
		Game.StartMatch();
		AudioSource l_music = Game.Get<AudioSource>("Music");
		Assert.True(l_music.isPlaying);
		Assert.False(Game.Get<AudioSource>("SoundManager").mute);
		// 828 540 and 900 540 turn music and sound off, the gear closes the tray, and after 2.5 s
		// the character walks onto a coconut.
		Game.Do("wait 0.6", "click 1152 648", "wait 1.1", "click 828 540", "click 900 540", "click 1152 648", "wait 2.5", "move MainCharacter Coconut", "wait 0.1");
		Assert.False(l_music.isPlaying);
		Assert.Equal(0f, l_music.volume);
		Assert.False(Shown("MusicIcon"));
		// Both switches are saved at once as 0; the default of 1 would show if nothing were
		// written.
		Assert.Equal(0, PlayerPrefs.GetInt("SetMusicStateToggleState", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("SetSoundStateToggleState", 1));
		Assert.NotEqual("Player: 0 / 4", Game.Get<GUIText>("PlayerBasket").text);
		// The pickup still happens, but with sound off no pickup sound is made.
		Assert.Null(Game.Find("PickedUpSound(Clone)"));
		Game.Do("click 1152 648", "wait 1.1", "click 828 540", "click 900 540");
		Assert.True(l_music.isPlaying);
		Assert.Equal(0.8f, l_music.volume);
		Assert.False(Game.Get<AudioSource>("SoundManager").mute);
		// An icon without an off icon still switches and saves.
		Game.Get<IconState>("SoundIcon").offIcon = null;
		Game.Do("click 900 540");
		Assert.True(Game.Get<AudioSource>("SoundManager").mute);
		Assert.Equal(0, PlayerPrefs.GetInt("SetSoundStateToggleState", 1));
	}

	[Fact]
	public void ASecondPowerPressQuitsOrEndsTheRunningGame()
	{
		Game.Launch();
		Vector3 l_quit = At("QuitSheet");
		Vector3 l_hut = At("CoconutHutSheet");
		Game.Do("wait 0.6", "click 1152 648", "wait 1.1", "click 756 540", "wait 0.6");
		// The first power press drops the quit sheet 10 units, moves the hut sheet 4 to the left
		// and swaps the icon art to ExitGame.
		Near(l_quit + Vector3.up * -10, "QuitSheet");
		Near(l_hut + new Vector3(-4, 0, 0), "CoconutHutSheet");
		Assert.Equal("ExitGame", Game.Get<GUITexture>("PowerIcon").texture.name);
		Game.Do("click 756 540");
		Assert.True(Application.quitRequested);
		Game.StartMatch();
		// In a match, two presses end the game instead: QuitGame art, game over shown, tray closed
		// and no quit request.
		Game.Do("wait 0.6", "click 1152 648", "wait 1.1", "click 756 540", "click 756 540", "wait 1.1");
		Assert.Equal("QuitGame", Game.Get<GUITexture>("PowerIcon").texture.name);
		Assert.True(Game.Find("GameOver").activeSelf);
		Assert.False(Game.Get<SlideAnchor>("Tray").isOut);
		Assert.False(Application.quitRequested);
	}

	[Fact]
	public void TheJukeBoxPlaysItsTracksInTurnAcrossLaunches()
	{
		Game.Launch();
		Assert.Equal("IslandTheme", Game.Get<AudioSource>("Music").clip.name);
		// Relaunched with preferences kept, the box has SunsetTheme at 44.4 s, and 0.2 s later it
		// wraps to IslandTheme and is still playing.
		Game.Launch(true);
		AudioSource l_music = Game.Get<AudioSource>("Music");
		Game.Do("wait 44.4");
		Assert.Equal("SunsetTheme", l_music.clip.name);
		Game.Do("wait 0.2");
		Assert.Equal("IslandTheme", l_music.clip.name);
		Assert.True(l_music.isPlaying);
	}

	[Fact]
	public void TheEffectsTurnPulseRockFogLookAndFollow()
	{
		Game.Launch();
		foreach (string l_name in new string[] { "Palm", "Sea", "Sky" }) {
			Assert.NotEqual(Vector3.forward, Game.Get<MeshFilter>(l_name).mesh.normals[0]);
		}
		Light l_light = Game.Get<Light>("Spotlight");
		float l_range = l_light.range;
		Transform l_head = Game.Find("Head").transform;
		Probe l_probe = Game.Find("StartCamera").AddComponent<Probe>();
		// Fog is forced on so the probe can show it switched off only for the start camera's
		// render.
		RenderSettings.fog = true;
		Game.Do("move Spotlight -6 2 10", "wait 1");
		Assert.Equal(Vector3.forward, l_head.forward);
		// With the title on the chief, the head faces the spotlight; with the title far off, it
		// faces forward again.
		Game.Do("move Title Chief", "wait 1");
		Assert.True(Vector3.Distance((At("Spotlight") - l_head.position).normalized, l_head.forward) < 0.01f);
		Game.Do("move Title 30 10 0", "wait 1");
		Assert.True(Vector3.Distance(Vector3.forward, l_head.forward) < 0.01f);
		Assert.InRange(l_light.range, 4, 6);
		Assert.NotEqual(l_range, l_light.range);
		Transform l_boat = Game.Find("Boat").transform;
		float l_tilt = l_boat.eulerAngles.z;
		Game.Do("wait 0.4");
		Assert.NotEqual(l_tilt, l_boat.eulerAngles.z);
		// A boat that starts level rocks to both sides.
		RockTheBoat l_dinghy = new GameObject("Dinghy").AddComponent<RockTheBoat>();
		l_dinghy.rockBy = new Vector3(0, 0, 5);
		l_dinghy.dampenBy = 10;
		Game.Do("wait 1.25");
		// eulerAngles wraps negative tilts into 0 to 360, so 352 to 359 is a tilt of 1 to 8
		// degrees the negative way after 1.25 s.
		Assert.InRange(l_dinghy.transform.eulerAngles.z, 352, 359);
		Assert.False(l_probe.fog);
		Assert.True(RenderSettings.fog);
		RenderSettings.fog = false;
		Game.StartMatch();
		Game.Do("wait 0.6", "move Monkey 0 0 30", "wait 1");
		Assert.InRange(Vector3.Distance(At("Monkey"), At(Literals.MainCharacter)), 3, 27);
	}

	[Fact]
	public void TheNetworkHelpersTellHostConnectionAndOwnership()
	{
		Game.Launch();
		GameObject l_title = Game.Find("Title");
		GameObject l_copy = BRIRIBEXNetwork.Instantiate(l_title, Vector3.up, Quaternion.identity);
		Assert.Equal(Vector3.one, BRIRIBEXNetwork.Instantiate(l_title.transform, Vector3.one, Quaternion.identity).position);
		Assert.Equal(Vector3.up, l_copy.transform.position);
		l_copy.AddComponent<NetworkView>().isMine = true;
		// Offline, isHost is true and nothing is connected or owned, not even a view marked
		// isMine.
		Assert.True(BRIRIBEXNetwork.isHost());
		Assert.False(BRIRIBEXNetwork.isConnectedToNetwork());
		Assert.False(BRIRIBEXNetwork.isNetworkViewOwner(l_copy));
		Network.connections = new NetworkPlayer[1];
		Network.peerType = NetworkPeerType.Server;
		Assert.True(BRIRIBEXNetwork.isHost());
		Assert.True(BRIRIBEXNetwork.isConnectedToNetwork());
		Assert.True(BRIRIBEXNetwork.isNetworkViewOwner(l_copy));
		Assert.False(BRIRIBEXNetwork.isNetworkViewOwner(l_title));
		// isHost follows peerType: isClient alone keeps it host, a Client peer type does not.
		Network.isClient = true;
		Assert.True(BRIRIBEXNetwork.isHost());
		Network.peerType = NetworkPeerType.Client;
		Assert.False(BRIRIBEXNetwork.isHost());
		Assert.True(BRIRIBEXNetwork.isConnectedToNetwork());
		BRIRIBEXNetwork.Destroy(l_copy);
		Game.Do("wait 0.1");
		Assert.False(l_copy);
		// Resets the network state set above, as Game.Launch does.
		Engine.Clear();
	}

	[Fact]
	public void TheConsoleEventsReachTheGameManagerWhichNeedsTheirObject()
	{
		Game.Launch();
		string l_output = Game.Output(() => Game.Do("ouya MenuButtonUp"));
		// The first MenuButtonUp shows the cursor and the second hides it; each console event
		// reaches the manager as the named method, printed with its parentheses.
		Assert.Contains("OuyaMenuButtonUp", l_output);
		Assert.True(OuyaSDK.OuyaJava.cursorShown);
		l_output = Game.Output(() => Game.Do("ouya MenuButtonUp", "ouya Pause", "ouya Resume", "ouya MenuAppearing", "ouya JoystickCalibration"));
		Assert.False(OuyaSDK.OuyaJava.cursorShown);
		foreach (string l_method in new string[] { "OuyaOnPause", "OuyaOnResume", "OuyaMenuAppearing", "OuyaOnJoystickCalibration" }) {
			Assert.Contains(l_method + "()", l_output);
		}
		Engine.Clear();
		// A GameManager loaded into an otherwise empty engine requests level 0.
		Engine.Load(() => new GameObject("Manager").AddComponent<GameManager>());
		Assert.Equal(0, Application.requestedLevel);
	}

	[Fact]
	public void PreferencesKeepBoolsAndIntsAcrossLaunches()
	{
		Game.Launch();
		Assert.False(BRIRIBEXPreferences.GetBoolForKey("TrayBool"));
		Assert.Equal(0, BRIRIBEXPreferences.GetIntForKey("TrayInt"));
		BRIRIBEXPreferences.SetBoolForKey(true, "TrayBool");
		BRIRIBEXPreferences.SetIntForKey(7, "TrayInt");
		// Synchronize writes the values, so a launch that keeps preferences reads them back and
		// PlayerPrefs.txt holds TrayInt=7.
		BRIRIBEXPreferences.Synchronize();
		Game.Launch(true);
		Assert.True(BRIRIBEXPreferences.GetBoolForKey("TrayBool"));
		Assert.Equal(7, BRIRIBEXPreferences.GetIntForKey("TrayInt"));
		Assert.Contains("TrayInt=7", File.ReadAllLines("PlayerPrefs.txt"));
	}

	[Fact]
	public void RainFadesTheAmbientSoundInAndOut()
	{
		Game.Launch();
		AudioSource l_ambient = Game.Get<AudioSource>("SoundManager");
		BRIRIBEXLocalMessenger.Send("StartRain");
		Game.Do("wait 0.5");
		// 0.5 s into the fade the volume is between 0.1 and 0.15, by 1.1 s it is 0.25, and 1.1 s
		// after StopRain it is 0.
		Assert.InRange(l_ambient.volume, 0.1f, 0.15f);
		Game.Do("wait 0.6");
		Assert.Equal(0.25f, l_ambient.volume, 3);
		BRIRIBEXLocalMessenger.Send("StopRain");
		Game.Do("wait 1.1");
		Assert.Equal(0f, l_ambient.volume, 3);
	}

	[Fact]
	public void TheMessengerDeliversOnceAndNotToInactiveOrDestroyedObjects()
	{
		Game.Launch();
		Probe l_twice = new GameObject("Twice").AddComponent<Probe>();
		Probe l_inactive = new GameObject("Inactive").AddComponent<Probe>();
		Probe l_destroyed = new GameObject("Destroyed").AddComponent<Probe>();
		foreach (Probe l_probe in new Probe[] { l_twice, l_twice, l_inactive, l_destroyed }) {
			BRIRIBEXLocalMessenger.RegisterFor(l_probe.gameObject, "Ping");
		}
		l_inactive.gameObject.SetActive(false);
		Object.Destroy(l_destroyed.gameObject);
		// The wait lets Destroy take effect; neither the destroyed probe nor the inactive one
		// receives Ping, and l_twice, registered twice, receives it once.
		Game.Do("wait 0.1");
		BRIRIBEXLocalMessenger.Send("Ping");
		Assert.Equal(new int[] { 1, 0, 0 }, new int[] { l_twice.count, l_inactive.count, l_destroyed.count });
	}

	[Fact]
	public void ASavedToggleStateIsRestoredAtTheNextLaunch()
	{
		Game.Launch();
		Game.Do("wait 0.6", "click 1152 648", "wait 1.1", "click 828 540");
		Game.Launch(true);
		// The off state saved by the music click is read back at the relaunch that keeps
		// preferences.
		Assert.False(Game.Get<IconState>("MusicIcon").isActive);
		Assert.False(Shown("MusicIcon"));
		Assert.Equal(0f, Game.Get<AudioSource>("Music").volume);
	}

	[Fact]
	public void HelpAndPowerSwapTheirSheetsAndClosingTheTrayPutsThemBack()
	{
		Game.Launch();
		string[] l_sheets = { "HelpSheet", "QuitSheet", "CoconutHutSheet", "StartGameSheet", "GameOverSheet", "EndGameSheet" };
		Vector3[] l_home = System.Array.ConvertAll(l_sheets, At);
		// A second press while help still slides sends it back home.
		Game.Do("wait 0.6", "click 1152 648", "wait 1.1", "click 684 540", "wait 0.2", "click 684 540", "wait 0.6");
		Near(l_home[0], "HelpSheet");
		Game.Do("click 684 540", "wait 0.6");
		Near(l_home[0] + Vector3.up * -10, "HelpSheet");
		Game.Do("click 756 540", "wait 0.6");
		Near(l_home[0], "HelpSheet");
		Near(l_home[1] + Vector3.up * -10, "QuitSheet");
		Near(l_home[2] + new Vector3(-4, 0, 0), "CoconutHutSheet");
		// Closing, reopening, opening help and closing again returns all six sheets, including
		// those never moved, to their homes.
		Game.Do("click 1152 648", "wait 1.7", "click 1152 648", "wait 1.1", "click 684 540", "click 1152 648", "wait 1.7");
		for (int i = 0; i < l_sheets.Length; i++) {
			Near(l_home[i], l_sheets[i]);
		}
	}

	[Fact]
	public void TheTrayReturnsAfterTenIdleSecondsButWaitsUnderThePointer()
	{
		Game.Launch();
		SlideAnchor l_tray = Game.Get<SlideAnchor>("Tray");
		Probe l_probe = new GameObject("Closings").AddComponent<Probe>();
		BRIRIBEXLocalMessenger.RegisterFor(l_probe.gameObject, Literals.IconTrayWillClose);
		// The click at 100 100 misses the tray; 8.5 s on, short of ten idle seconds, the tray is
		// still out.
		Game.Do("wait 0.6", "click 1152 648", "wait 1.1", "click 100 100", "wait 8.5");
		Assert.True(l_tray.isOut);
		// By 10.1 s it has returned and the gear opens it again; with the pointer left there, 11 s
		// pass with the tray out, and only the 21 s wait finds it closed.
		Game.Do("wait 1.6", "click 1152 648", "wait 11");
		Assert.True(l_tray.isOut);
		Game.Do("wait 21");
		Assert.False(l_tray.isOut);
		// Each return tells of its close once.
		Assert.Equal(2, l_probe.count);
	}
}
