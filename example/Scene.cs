// The example's scene, built in code as the engine would load it: one object for each role, wired
// as the scripts expect. Art and sound are blank placeholders (named textures, clips with a length).
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// The product that the two-player modes need.
	/// </summary>
	public const string ProductId = "two_player_modes";

	/// <summary>
	/// Empties the engine and loads the scene, as a fresh launch does (saved preferences stay).
	/// </summary>
	public static void Build()
	{
		// PickupManager.availablePickups is static, so it is cleared here. Otherwise coconuts
		// listed by an earlier build would still be in it.
		Engine.Clear();
		OuyaInputManager.Reset();
		PickupManager.availablePickups.Clear();
		// Hands the parameterless Make below, which creates every object, to the engine.
		Engine.Load(Make);
	}

	/// <summary>
	/// The parent is set before the position, so the coordinates are local to the parent, or world
	/// coordinates when the parent is null.
	/// </summary>
	private static GameObject Make(string a_name, GameObject a_parent, float a_x, float a_y, float a_z)
	{
		GameObject l_object = new GameObject(a_name);
		if (null != a_parent) {
			l_object.transform.parent = a_parent.transform;
		}
		l_object.transform.localPosition = new Vector3(a_x, a_y, a_z);
		return l_object;
	}

	private static GameObject Make(string a_name, GameObject a_parent) { return Make(a_name, a_parent, 0, 0, 0); }

	/// <summary>
	/// Objects made here are ones the scripts copy or play: characters, coconuts, sounds and
	/// effects.
	/// </summary>
	private static GameObject Prefab(string a_name) { return Engine.MakeAsset(new GameObject(a_name)); }

	private static Collider Box(GameObject a_object, Vector3 a_size, bool a_isTrigger)
	{
		// A box collider whose size is given in world units along x, y and z.
		Collider l_collider = a_object.AddComponent<Collider>();
		l_collider.size = a_size;
		l_collider.isTrigger = a_isTrigger;
		return l_collider;
	}

	private static Collider Box(GameObject a_object, float a_size, bool a_isTrigger) { return Box(a_object, Vector3.one * a_size, a_isTrigger); }

	private static GUIText Text(string a_name, GameObject a_parent) { return Make(a_name, a_parent).AddComponent<GUIText>(); }

	private static GUITexture Picture(GameObject a_object, float a_x, float a_y, float a_width, float a_height)
	{
		GUITexture l_texture = a_object.AddComponent<GUITexture>();
		// The texture carries the object's name and no pixels, which is enough for show and the
		// scripts to tell textures apart.
		l_texture.texture = new Texture2D(a_object.name);
		l_texture.pixelInset = new Rect(a_x, a_y, a_width, a_height);
		return l_texture;
	}

	private static AudioSource Sound(GameObject a_object, string a_clip, float a_length)
	{
		AudioSource l_source = a_object.AddComponent<AudioSource>();
		l_source.clip = new AudioClip(a_clip, a_length);
		return l_source;
	}

	private static Texture2D[] Art(string a_button)
	{
		// The order follows eGameController: NONE, PS3, XBOX, OUYA. A controller's value therefore
		// indexes its art, and Art("Cross") gives NoneCross, PS3Cross, XboxCross, OuyaCross.
		string[] l_pads = { "None", "PS3", "Xbox", "Ouya" };
		return System.Array.ConvertAll(l_pads, l_pad => new Texture2D(l_pad + a_button));
	}

	private static Mesh Normals()
	{
		Mesh l_mesh = new Mesh();
		// Three normals along different axes give the RotateNormals components on Palm, Sea and
		// Sky something to turn.
		l_mesh.normals = new Vector3[] { Vector3.forward, Vector3.up, new Vector3(1, 0, 0) };
		return l_mesh;
	}

	private static GameObject Icon(GameObject a_anchor, string a_name, int a_slot)
	{
		// The slot is the x offset under the anchor, so slot 3 sits at x = 3.
		GameObject l_icon = Make(a_name, a_anchor, a_slot, 0, 0);
		l_icon.layer = LayerMask.NameToLayer(Literals.LayerSLIDE);
		// Boxes of 0.8 on slots 1 apart leave a gap of 0.2, so neighbouring icons do not overlap.
		Box(l_icon, 0.8f, false);
		return l_icon;
	}

	private static IconValue Values(GameObject a_icon, string a_message, params string[] a_faces)
	{
		IconValue l_value = a_icon.AddComponent<IconValue>();
		l_value.messageToSend = a_message;
		// Each face is a child named after it, and all faces start inactive.
		l_value.icons = System.Array.ConvertAll(a_faces, l_face => Make(l_face, a_icon));
		System.Array.ForEach(l_value.icons, l_face => l_face.SetActive(false));
		return l_value;
	}

	private static void Toggle(GameObject a_icon, string a_message)
	{
		// The icon gets an IconState and a child named Literals.OffIcon.
		a_icon.AddComponent<IconState>().messageToSend = a_message;
		Make(Literals.OffIcon, a_icon);
	}

	private static GameObject Character(string a_name, string a_tag, GameObject[] a_sounds, Transform a_effect)
	{
		GameObject l_character = Prefab(a_name);
		l_character.tag = a_tag;
		l_character.AddComponent<JoystickToEvents>();
		LocomotionPlayer l_player = l_character.AddComponent<LocomotionPlayer>();
		// AICharacterManager derives from MainCharacterManager, so the cast holds for both tags
		// and the fields below apply to both.
		MainCharacterManager l_manager = (MainCharacterManager)l_character.AddComponent(Literals.AICharacter == a_tag ? typeof(AICharacterManager) : typeof(MainCharacterManager));
		l_manager.thePickedUpSound = a_sounds[0];
		l_manager.theBagFullSound = a_sounds[1];
		l_manager.destroyedEffect = a_effect;
		Box(l_character, 1, false);
		Make("Target", l_character, 0, 1, 0);
		if (Literals.AICharacter == a_tag) {
			// The AI character doubles as player two, on Player2 and the keys i, j, k and l.
			l_player.playerNumber = OuyaSDK.OuyaPlayer.Player2;
			l_player.keyUp = "i";
			l_player.keyLeft = "j";
			l_player.keyDown = "k";
			l_player.keyRight = "l";
			// Agent moves this NavMeshAgent only while Agent is enabled. AgentMainCharacter keeps
			// setting the agent's destination to the character's own position every frame.
			l_character.AddComponent<NavMeshAgent>();
			l_character.AddComponent<Agent>();
			l_character.AddComponent<AgentMainCharacter>();
		}
		return l_character;
	}

	private static CharacterStats Spawn(string a_name, float a_x, string a_id, string a_characterName, GUIText a_basket, Transform a_hutCoconut)
	{
		CharacterStats l_stats = Make(a_name, null, a_x, 0, 0).AddComponent<CharacterStats>();
		l_stats.characterID = a_id;
		l_stats.characterName = a_characterName;
		// This replaces the default of 6. A wet coconut weighs 2, so one dry and one wet leave 4 -
		// (1 + 2) = 1 of room.
		l_stats.maxBasketWeight = 4;
		l_stats.basketCount = a_basket;
		l_stats.theCoconutInTheHut = a_hutCoconut;
		return l_stats;
	}

	private static void Hut(string a_name, float a_x, CharacterStats a_owner, GameObject a_sound)
	{
		HutManager l_hut = Make(a_name, null, a_x, 0, 0).AddComponent<HutManager>();
		l_hut.theCharacterStats = a_owner;
		l_hut.dropCoconutsSound = a_sound;
		// A trigger cube of side 2 marks the hut.
		Box(l_hut.gameObject, 2, true);
	}

	private static SpawnCoconuts Tree(GameObject a_trees, string a_name, float a_x, bool a_isWet)
	{
		// Each tree has its own coconut prefab, wet or dry, with a trigger cube of side 0.5.
		GameObject l_coconut = Prefab(a_isWet ? "WetCoconut" : "DryCoconut");
		l_coconut.AddComponent<CoconutBehaviour>().isWet = a_isWet;
		Box(l_coconut, 0.5f, true);
		// SpawnCoconuts keeps spawnLimit private at 0 until its SetSpawnLimit message arrives.
		// Until then the tree spawns nothing.
		SpawnCoconuts l_tree = Make(a_name, a_trees, a_x, 0, 0).AddComponent<SpawnCoconuts>();
		l_tree.coconut = l_coconut;
		return l_tree;
	}

	private static SlideAction Sheet(GameObject a_sheets, string a_name, float a_x, float a_y, Vector3 a_moveBy)
	{
		// Each sheet starts at its given place, with moveBy as its offset and 0.5 for both tweens.
		SlideAction l_action = Make(a_name, a_sheets, a_x, a_y, 0).AddComponent<SlideAction>();
		l_action.moveBy = a_moveBy;
		l_action.tweenInBy = 0.5f;
		l_action.tweenOutBy = 0.5f;
		return l_action;
	}

	private static void Make()
	{
		// Named by its type name so that Host's "ouya" command can look it up by the same string.
		new GameObject(typeof(OuyaGameObject).ToString()).AddComponent<OuyaGameObject>();
		GameObject l_literals = new GameObject("Literals");
		l_literals.AddComponent<Literals>();
		l_literals.AddComponent<BRIRIBEXLiterals>();
		l_literals.AddComponent<BRIRIBEXNotifications>();
		new GameObject("Network").AddComponent<BRIRIBEXNetwork>();
		new GameObject("Pickups").AddComponent<PickupManager>();

		// Screen images and texts
		GameObject l_splash = new GameObject("Splash");
		// Splash, GameOver and PauseFader cover a full 1280 by 720.
		Picture(l_splash, 0, 0, 1280, 720);
		GameObject l_marker = Make("ModeMarker", l_splash);
		// The marker's inset stays zero. Its place comes from ScaleAndPositionGUITexture as screen
		// fractions: (0.3, 0.2) and 0.05 square.
		Picture(l_marker, 0, 0, 0, 0);
		ScaleAndPositionGUITexture l_markerScale = l_marker.AddComponent<ScaleAndPositionGUITexture>();
		l_markerScale.position = new Vector2(0.3f, 0.2f);
		l_markerScale.size = new Vector2(0.05f, 0.05f);
		l_markerScale.isSquare = true;
		string[] l_modes = { Literals.OnePlayer, Literals.TwoPlayer, Literals.TwoPlayerNetwork };
		GameObject[] l_modeTextures = new GameObject[l_modes.Length];
		for (int i = 0; i < l_modes.Length; i++) {
			l_modeTextures[i] = Make(l_modes[i], l_splash);
			Picture(l_modeTextures[i], 0, 0, 0, 0);
			ScaleAndPositionGUITexture l_scale = l_modeTextures[i].AddComponent<ScaleAndPositionGUITexture>();
			// The three mode buttons sit at x = 0.3, 0.5 and 0.7, at y = 0.3. The marker's x of
			// 0.3 starts it under the first mode.
			l_scale.position = new Vector2(0.3f + 0.2f * i, 0.3f);
			l_scale.size = new Vector2(0.15f, 0.1f);
			MoveGUITexture l_move = l_modeTextures[i].AddComponent<MoveGUITexture>();
			// Each mode button points MoveGUITexture at the marker with moveToMyX set.
			l_move.textureToMove = l_marker;
			l_move.moveToMyX = true;
		}
		MoveGUITextureGamepad l_gamepadMove = l_marker.AddComponent<MoveGUITextureGamepad>();
		l_gamepadMove.textureToMove = l_marker;
		// The gamepad mover gets the same three buttons, in the order one player, two player,
		// network.
		l_gamepadMove.texturesToMoveTo = l_modeTextures;
		l_gamepadMove.moveToX = true;
		GameObject l_gameOver = new GameObject("GameOver");
		Picture(l_gameOver, 0, 0, 1280, 720);
		// GameOver and GameOverArrow start inactive. StartArrow, with the same inset, starts
		// shown.
		l_gameOver.SetActive(false);
		GameObject l_startArrow = new GameObject("StartArrow");
		Picture(l_startArrow, 460, 80, 80, 60);
		GameObject l_gameOverArrow = new GameObject("GameOverArrow");
		Picture(l_gameOverArrow, 460, 80, 80, 60);
		l_gameOverArrow.SetActive(false);
		GameObject l_startButton = new GameObject("StartButton");
		Picture(l_startButton, 560, 80, 160, 60);
		l_startButton.AddComponent<ClickToStartTheGame>();
		// The start button answers to cross.
		l_startButton.AddComponent<GamepadItem>().buttonType = BRIRIBEXLiterals.eGameControllerButton.cross;
		GUIText l_score = Text("Score", null);
		// Score, GameTime and the HUD start inactive. GameManager holds references to them.
		l_score.gameObject.SetActive(false);
		GUIText l_gameTime = Text("GameTime", null);
		l_gameTime.gameObject.AddComponent<GameTime>();
		l_gameTime.gameObject.SetActive(false);
		GameObject l_hud = new GameObject("HUD");
		GUIText l_playerBasket = Text("PlayerBasket", l_hud);
		GUIText l_computerBasket = Text("ComputerBasket", l_hud);
		l_hud.SetActive(false);
		GameObject l_fader = new GameObject("PauseFader");
		// The fader starts with an alpha of 0.
		Picture(l_fader, 0, 0, 1280, 720).color.a = 0;
		l_fader.AddComponent<PauseFader>();
		ControllerTextures l_controllerTextures = new GameObject("ControllerTextures").AddComponent<ControllerTextures>();
		l_controllerTextures.cross = Art("Cross");
		l_controllerTextures.square = Art("Square");
		l_controllerTextures.triangle = Art("Triangle");
		l_controllerTextures.circle = Art("Circle");
		GameObject l_hints = new GameObject("ControllerHints");
		// The four hint children follow eGameController order, so index 0 is the no-controller
		// hint.
		l_hints.AddComponent<GamepadItem>().myGameObjects = new GameObject[] { Make("NoPad", l_hints), Make("PS3Pad", l_hints), Make("XboxPad", l_hints), Make("OuyaPad", l_hints) };

		// Sound and music
		GameObject l_pickedUpSound = Prefab("PickedUpSound");
		// The placeholder clips last 0.5, 1 and 1.
		Sound(l_pickedUpSound, "pickup", 0.5f);
		GameObject l_bagFullSound = Prefab("BagFullSound");
		Sound(l_bagFullSound, "bagfull", 1);
		GameObject l_dropSound = Prefab("DropSound");
		Sound(l_dropSound, "drop", 1);
		GameObject l_music = new GameObject("Music");
		AudioSource l_musicSource = l_music.AddComponent<AudioSource>();
		l_musicSource.volume = 0.8f;
		l_music.AddComponent<MusicManager>();
		JukeBox l_jukeBox = l_music.AddComponent<JukeBox>();
		// JukeBox plays through the music object's own AudioSource at volume 0.8, with tracks of
		// 30 and 45.
		l_jukeBox.myAudioSource = l_musicSource;
		l_jukeBox.tracks = new AudioClip[] { new AudioClip("IslandTheme", 30), new AudioClip("SunsetTheme", 45) };
		GameObject l_ambient = new GameObject("SoundManager");
		// The rain source starts at volume 0.
		Sound(l_ambient, "rain", 10).volume = 0;

		// Cameras
		GameObject l_startObject = Make("StartObject", null, 2, 0, -4);
		// The start camera shares StartObject's x, sitting 3 higher and 6 further back (z -10
		// against -4), and follows and turns to it.
		GameObject l_startCamera = Make("StartCamera", null, 2, 3, -10);
		l_startCamera.AddComponent<Camera>();
		SmoothFollow l_follow = l_startCamera.AddComponent<SmoothFollow>();
		l_follow.target = l_startObject.transform;
		l_follow.rotateTo = l_startObject.transform;
		l_startCamera.AddComponent<DisableFogOnCamera>();
		GameObject l_mainCamera = Make("MainCamera", null, 0, 3, -6);
		// Tagged MainCamera, the tag Unity uses for Camera.main.
		l_mainCamera.tag = "MainCamera";
		l_mainCamera.AddComponent<Camera>();
		l_mainCamera.AddComponent<SmoothFollowCharacter>().characterTag = string.Empty;
		// SoundManager gets the main camera's AudioListener. The camera stays inactive until
		// GameManager uses it.
		l_ambient.AddComponent<SoundManager>().theSceneAudioListener = l_mainCamera.AddComponent<AudioListener>();
		l_mainCamera.SetActive(false);
		GameObject l_player2Camera = Make("Player2Camera", null, 4, 3, -6);
		l_player2Camera.tag = Literals.Player2Camera;
		// The object stays active while its Camera component is disabled.
		l_player2Camera.AddComponent<Camera>().enabled = false;
		GameObject l_hudCamera = Make("HUDCamera", null, 0, 1000, 0);
		l_hudCamera.AddComponent<Camera>();

		// The icon tray, pinned to the top right of the HUD camera
		GameObject l_tray = Make("Tray", l_hudCamera, 7.11f, 4, 10);
		GameObject l_gear = Icon(l_tray, "Gear", 0);
		// StartPosition and Anchor share (-6.5, 4), and EndPosition lies 5.5 below them.
		GameObject l_start = Make(Literals.StartPosition, l_tray, -6.5f, 4, 0);
		Make(Literals.EndPosition, l_tray, -6.5f, -1.5f, 0);
		GameObject l_anchor = Make(Literals.Anchor, l_tray, -6.5f, 4, 0);
		// Icons take slots 0 to 6 along the anchor: help, power, music, sound, split screen, AI
		// brain, characters.
		GameObject l_help = Icon(l_anchor, "HelpIcon", 0);
		l_help.AddComponent<Icon>().messageToSend = Literals.HelpHit;
		GameObject l_power = Icon(l_anchor, "PowerIcon", 1);
		l_power.AddComponent<Icon>().messageToSend = Literals.PowerHit;
		// Power's GUITexture is the one whose texture SetQuitTexture swaps between QuitGame and
		// ExitGame.
		Picture(l_power, 0, 0, 0, 0);
		SetQuitTexture l_quitTexture = l_power.AddComponent<SetQuitTexture>();
		l_quitTexture.quitGameInProgress = new Texture2D("QuitGame");
		l_quitTexture.exitGame = new Texture2D("ExitGame");
		GameObject l_musicIcon = Icon(l_anchor, "MusicIcon", 2);
		Toggle(l_musicIcon, Literals.SetMusicState);
		GameObject l_soundIcon = Icon(l_anchor, "SoundIcon", 3);
		Toggle(l_soundIcon, Literals.SetSoundState);
		GameObject l_splitIcon = Icon(l_anchor, "SplitScreenIcon", 4);
		// Kept so that GameManager gets it as theSplitScreen.
		IconValue l_splitScreen = Values(l_splitIcon, Literals.SplitScreen, "SingleScreen", "SplitScreen");
		GameObject l_brainIcon = Icon(l_anchor, "AIBrainIcon", 5);
		Values(l_brainIcon, Literals.AIBrain, "SlowBrain", "FastBrain");
		GameObject l_charactersIcon = Icon(l_anchor, "CharactersIcon", 6);
		IconValue l_characters = Values(l_charactersIcon, Literals.SwapCharacters, "CocoFace", "KaiFace");
		// The characters icon gets an extra OffIcon child that is not among its faces.
		l_characters.offIcon = Make(Literals.OffIcon, l_charactersIcon);
		PinTo l_pin = l_tray.AddComponent<PinTo>();
		l_pin.relativePinPosition = new Vector2(0.9f, 0.1f);
		l_pin.theAnchor = l_anchor;
		GamepadHighlight l_highlight = l_tray.AddComponent<GamepadHighlight>();
		// The highlight order runs from slot 6 down to slot 0. Gear is left out.
		l_highlight.objectsToHighlight = new GameObject[] { l_charactersIcon, l_brainIcon, l_splitIcon, l_soundIcon, l_musicIcon, l_power, l_help };
		// The highlight sits under StartPosition and is drawn 0.1 nearer the camera.
		l_highlight.highlight = Make("Highlight", l_start).transform;
		l_highlight.offset = new Vector3(0, 0, -0.1f);
		SlideAnchor l_slide = l_tray.AddComponent<SlideAnchor>();
		// Gear sits at the tray's own slot 0, outside the anchor, as the slide's activator.
		l_slide.activator = l_gear.transform;
		l_slide.messageOnOpen = Literals.IconTrayOpen;
		l_slide.messageWillClose = Literals.IconTrayWillClose;
		l_slide.messageOnClose = Literals.IconTrayClose;

		// Help, quit and corner sheets
		GameObject l_sheets = Make("Sheets", l_hudCamera, 0, 0, 20);
		SheetManager l_sheetManager = l_sheets.AddComponent<SheetManager>();
		// Help and quit start 10 above and move down 10 to y = 0. The corner sheets move 4 inward,
		// for example from x = -8 to -4.
		l_sheetManager.helpSheet = Sheet(l_sheets, "HelpSheet", 0, 10, new Vector3(0, -10, 0)).gameObject;
		l_sheetManager.quitSheet = Sheet(l_sheets, "QuitSheet", 0, 10, new Vector3(0, -10, 0)).gameObject;
		l_sheetManager.coconutHut = Sheet(l_sheets, "CoconutHutSheet", -8, 4, new Vector3(4, 0, 0)).gameObject;
		l_sheetManager.startGame = Sheet(l_sheets, "StartGameSheet", 8, 4, new Vector3(-4, 0, 0)).gameObject;
		l_sheetManager.gameOver = Sheet(l_sheets, "GameOverSheet", 8, 0, new Vector3(-4, 0, 0)).gameObject;
		l_sheetManager.endGame = Sheet(l_sheets, "EndGameSheet", 8, -4, new Vector3(-4, 0, 0)).gameObject;

		// The island: characters, spawn points, huts, trees and water
		Transform l_burst = Prefab("CoconutBurst").transform;
		Transform l_hutCoconut = Prefab("HutCoconut").transform;
		// Character reads index 0 as the picked-up sound and index 1 as the bag-full sound.
		GameObject[] l_sounds = { l_pickedUpSound, l_bagFullSound };
		GameObject l_coco = Character("Coco", Literals.MainCharacter, l_sounds, l_burst);
		// Monkey follows Coco as a child, offset by (2, 0, -2), with its own NavMeshAgent.
		GameObject l_monkey = Make("Monkey", l_coco, 2, 0, -2);
		l_monkey.AddComponent<NavMeshAgent>();
		l_monkey.AddComponent<CoconutSeeker>();
		GameObject l_kai = Character("Kai", Literals.MainCharacter, l_sounds, l_burst);
		GameObject l_computer = Character("Computer", Literals.AICharacter, l_sounds, l_burst);
		// Spawns sit at x = 0 and 4, each with the HUD text for its basket.
		CharacterStats l_playerStats = Spawn("PlayerSpawn", 0, "player", "Player", l_playerBasket, l_hutCoconut);
		CharacterStats l_computerStats = Spawn("ComputerSpawn", 4, "computer", "Computer", l_computerBasket, l_hutCoconut);
		l_characters.checkMainCharacterDistance = l_playerStats.transform;
		// Each hut is 6 outward from its spawn: 0 - 6 = -6 and 4 + 6 = 10.
		Hut("PlayerHut", -6, l_playerStats, l_dropSound);
		Hut("ComputerHut", 10, l_computerStats, l_dropSound);
		// The trees end up at world x = 2 - 4 = -2 and 2 + 4 = 6.
		GameObject l_trees = Make("Trees", null, 2, 0, 8);
		l_trees.AddComponent<TreeManager>().spawnLimit = 3;
		Tree(l_trees, "DryTree", -4, false);
		Tree(l_trees, "WetTree", 4, true);
		GameObject l_water = Make("Water", null, 2, 0, 20);
		l_water.AddComponent<WaterManager>();
		// A trigger box of 20 by 2 by 4 across the water.
		Box(l_water, new Vector3(20, 2, 4), true);

		// The spotlight over the AI's next coconut, and the effects
		GameObject l_spotlight = Make("Spotlight", null, 2, 2, 4);
		l_spotlight.AddComponent<Light>();
		l_spotlight.AddComponent<SpotlightManager>();
		l_spotlight.AddComponent<BRIRIBEXPulseLight>();
		GameObject l_title = Make("Title", null, 30, 10, 0);
		l_title.AddComponent<Renderer>();
		Box(l_title, 1, false);
		l_title.AddComponent<HideShow>();
		GameObject l_chief = Make("Chief", null, -6, 0, 4);
		Box(l_chief, 3, true);
		LookAtTarget l_look = l_chief.AddComponent<LookAtTarget>();
		l_look.body = l_chief.transform;
		l_look.head = Make("Head", l_chief, 0, 1.5f, 0).transform;
		// The chief's head turns toward the spotlight.
		l_look.target = l_spotlight.transform;
		GameObject l_boat = Make("Boat", null, 2, 0, 24);
		// The boat starts tilted 10 degrees about z.
		l_boat.transform.rotation = Quaternion.Euler(0, 0, 10);
		RockTheBoat l_rock = l_boat.AddComponent<RockTheBoat>();
		l_rock.rockBy = new Vector3(0, 0, 5);
		l_rock.dampenBy = 10;
		GameObject l_palm = Make("Palm", null, -10, 0, 10);
		l_palm.AddComponent<MeshFilter>().mesh = Normals();
		l_palm.AddComponent<RotateNormalsB>();
		GameObject l_sea = Make("Sea", null, 2, -1, 30);
		l_sea.AddComponent<MeshFilter>().mesh = Normals();
		l_sea.AddComponent<RotateNormalsC>();
		GameObject l_sky = Make("Sky", null, 2, 50, 0);
		l_sky.AddComponent<MeshFilter>().mesh = Normals();
		l_sky.AddComponent<RotateNormalsJ>();

		GameObject l_manager = new GameObject("GameManager");
		l_manager.AddComponent<BRIRIBEXPurchase>().defaultProductId = ProductId;
		GameManager l_gameManager = l_manager.AddComponent<GameManager>();
		l_gameManager.theSplitScreen = l_splitScreen;
		l_gameManager.theSplashImage = l_splash;
		l_gameManager.theGameOverImage = l_gameOver;
		l_gameManager.theStartArrow = l_startArrow;
		l_gameManager.theGameOverArrow = l_gameOverArrow;
		l_gameManager.theMCSpawnPoint = l_playerStats.gameObject;
		l_gameManager.theAISpawnPoint = l_computerStats.gameObject;
		l_gameManager.theScore = l_score.gameObject;
		l_gameManager.theMainCamera = l_mainCamera;
		l_gameManager.theStartCamera = l_startCamera;
		l_gameManager.allTrees = l_trees;
		l_gameManager.theStartObjectToFollow = l_startObject;
		l_gameManager.theHUD = l_hud;
		l_gameManager.theGameTime = l_gameTime.gameObject;
		// Coco and Kai are the player characters. Computer is the AI character.
		l_gameManager.characters = new GameObject[] { l_coco, l_kai };
		l_gameManager.characters_AI = new GameObject[] { l_computer };
	}
}
