/*
 * Checks how keys, sticks, clicks and the in-match icons drive the characters, the cameras, the
 * spotlight and the mode marker. Each test builds a fresh scene through Game.Launch or
 * Game.StartMatch and feeds host commands through Game.Do, where waits advance time, so the order
 * of commands matters. It then reads components found by name or tag. Assert.Equal with a third
 * argument rounds both values to that many decimal places before comparing them.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ControlTests
{
	[Fact]
	public void TheSpotlightLeadsTheComputerToTheNearestCoconutThenHome()
	{
		// The spotlight finds the computer at 3 s and checks at 6 s, over the coconuts of 2 s and 4 s.
		Game.StartMatch();
		Game.Do("wait 6");
		NavMeshAgent l_agent = Game.Get<NavMeshAgent>(Literals.AICharacter);
		Vector3 l_spawn = Game.Find("ComputerSpawn").transform.position;
		// Distances from the spawn are compared rather than positions, so any coconut at the
		// nearest distance passes.
		float l_nearest = PickupManager.availablePickups.Cast<GameObject>().Min(l_coconut => Vector3.Distance(l_spawn, l_coconut.transform.position));
		Assert.Equal(l_nearest, Vector3.Distance(l_spawn, l_agent.destination), 3);
		// The spotlight hangs 2 units straight above the agent's destination.
		Assert.Equal(l_agent.destination + new Vector3(0, 2, 0), Game.Find("Spotlight").transform.position);
		Assert.NotEqual(l_spawn, l_agent.transform.position);
		// A basket of 4 on the computer's stats turns it toward its hut within the next 3 s.
		Game.Get<CharacterStats>("ComputerSpawn").coconutsInBasket = 4;
		Game.Do("wait 3");
		Assert.Equal(Game.Find("ComputerHut").transform.position, l_agent.destination);
		// The click at 1152 648 and 1.2 s open the tray; 1044 540 then hits the icon that leaves
		// checkSeconds at 1.
		Game.Do("click 1152 648", "wait 1.2", "click 1044 540");
		Assert.Equal(1, Game.Get<SpotlightManager>("Spotlight").checkSeconds);
	}

	[Fact]
	public void KeysAndSticksSetSpeedAndDirectionRelativeToTheCamera()
	{
		// The characters icon's first message, at 1 s, replaces a character started before it.
		Game.StartMatch();
		Game.Do("wait 1");
		Animator l_animator = Game.Get<Animator>(Literals.MainCharacter);
		Game.Do("key w 1");
		Assert.Equal(6, l_animator.GetFloat(Literals.Speed), 2);
		Assert.Equal(0, l_animator.GetFloat(Literals.Direction), 2);
		// Both right-stick axes held for 2 s give direction 45 and angular speed 225 while speed
		// stays 6; they are zeroed so later steps start without them.
		Game.Do("stick ZAXIS 1", "stick RZAXIS -1", "wait 2", "stick ZAXIS 0", "stick RZAXIS 0");
		Assert.Equal(6, l_animator.GetFloat(Literals.Speed), 2);
		Assert.Equal(45, l_animator.GetFloat(Literals.Direction), 0);
		Assert.Equal(225, l_animator.GetFloat(Literals.AngularSpeed), 0);
		// A backward pull of -0.8 still reads as a positive speed, 2.4.
		Game.Do("stick LEFT_STICK_Y -0.8", "wait 2", "stick LEFT_STICK_Y 0");
		Assert.Equal(2.4f, l_animator.GetFloat(Literals.Speed), 2);
		// The camera turned to face -x: forward is then left of the character.
		Game.Get<SmoothFollowCharacter>("MainCamera").lookAtAngle = 270;
		Game.Do("key w 2");
		Assert.Equal(-90, l_animator.GetFloat(Literals.Direction), 0);
	}

	[Fact]
	public void TheDirectionsSignArrowSpeedAndTheSecondPlayersRampedKeys()
	{
		Game.Launch();
		OuyaSDK.setProductOwnedForTest(Scene.ProductId, true);
		// 640 216 picks two players, which the owned product allows, and 640 110 starts the match.
		Game.Do("click 640 216", "click 640 110", "wait 1", "key RightArrow 2");
		Animator l_animator = Game.Get<Animator>(Literals.MainCharacter);
		Assert.Equal(90, l_animator.GetFloat(Literals.Direction), 0);
		Game.Do("key LeftArrow 2");
		Assert.Equal(-90, l_animator.GetFloat(Literals.Direction), 0);
		Game.Do("key UpArrow 1");
		// Arrow keys alone give 3, half of w's 6; LeftShift held around the key brings them up to
		// 6.
		Assert.Equal(3, l_animator.GetFloat(Literals.Speed), 2);
		Input.SetKey("LeftShift", true);
		Game.Do("key UpArrow 1");
		Input.SetKey("LeftShift", false);
		Assert.Equal(6, l_animator.GetFloat(Literals.Speed), 2);
		Animator l_second = Game.Get<Animator>(Literals.AICharacter);
		// The second player's keys ramp at 1 a second.
		Game.Do("key i 0.5");
		// Half a second in, the speed is only partway up; after 2 s held in all it reaches 6 to
		// one decimal.
		Assert.InRange(l_second.GetFloat(Literals.Speed), 1, 4);
		Game.Do("key i 1.5");
		Assert.Equal(6, l_second.GetFloat(Literals.Speed), 1);
	}

	[Fact]
	public void CamerasFollowTheStartObjectThenTheMainCharacterOrAGivenTarget()
	{
		Game.Launch();
		Transform l_camera = Game.Find("StartCamera").transform;
		// The camera keeps the followed x and sits 2.75 behind in z: -4 - 2.75 = -6.75, and later
		// 1 - 2.75 = -1.75 for the main camera.
		Game.Do("move StartObject 5 0 -4", "wait 1");
		Assert.Equal(5, l_camera.position.x, 3);
		Assert.Equal(-6.75f, l_camera.position.z, 3);
		Game.Do("click 640 110", "move MainCharacter 3 0 1", "wait 0.1");
		l_camera = Game.Find("MainCamera").transform;
		Assert.Equal(3, l_camera.position.x, 3);
		Assert.Equal(-1.75f, l_camera.position.z, 3);
		// SetTarget moves the follow to the computer, putting the camera at x 4; Reset returns it
		// to the main character at x 3.
		l_camera.SendMessage(Literals.SetTarget, Game.Find(Literals.AICharacter).transform);
		Game.Do("wait 0.1");
		Assert.Equal(4, l_camera.position.x, 3);
		l_camera.SendMessage(Literals.Reset);
		Game.Do("wait 0.1");
		Assert.Equal(3, l_camera.position.x, 3);
	}

	[Fact]
	public void TheCharactersIconSwapsTheRunningCharacterAndTheNextStartKeepsIt()
	{
		Game.StartMatch();
		// The character is moved before the swap to show that the replacement keeps the old
		// position, (2, 0, 3), and becomes the camera's rotateTo.
		Game.Do("wait 1", "move MainCharacter 2 0 3", "click 1152 648", "wait 1.2", "click 1116 540");
		GameObject l_character = Game.Find(Literals.MainCharacter);
		Assert.StartsWith("Kai", l_character.name);
		Assert.Equal(new Vector3(2, 0, 3), l_character.transform.position);
		Assert.Equal(l_character.transform, Game.Get<SmoothFollowCharacter>("MainCamera").rotateTo);
		Game.Launch(true);
		Game.Do("click 640 110");
		Assert.StartsWith("Kai", Game.Find(Literals.MainCharacter).name);
	}

	[Fact]
	public void TexturesAndTheTrayFollowTheScreenAndTheDpadPicksAMode()
	{
		Game.Launch();
		GUITexture l_marker = Game.Get<GUITexture>("ModeMarker");
		Assert.Equal(new Rect(366, 126, 36, 36), l_marker.pixelInset);
		Game.Do("screen 640 480", "wait 2.1");
		Assert.Equal(new Rect(144, 120, 96, 48), Game.Get<GUITexture>(Literals.OnePlayer).pixelInset);
		Game.Do("pad BUTTON_DPAD_RIGHT");
		Assert.Equal(new Rect(308, 84, 24, 24), l_marker.pixelInset);
		Vector3 l_pin = Game.Get<Camera>("HUDCamera").WorldToScreenPoint(Game.Find("Tray").transform.position);
		// 576 of 640 and 432 of 480 both put the tray's pin at 90% of the screen.
		Assert.Equal(576, l_pin.x, 1);
		Assert.Equal(432, l_pin.y, 1);
		Assert.Equal(Literals.GameType.twoplayer, GameManager.sharedInstance.gameType);
	}

	[Fact]
	public void TheJoystickNameChoosesTheButtonArtAndTheHints()
	{
		Game.Launch();
		GUITexture l_start = Game.Get<GUITexture>("StartButton");
		Texture l_saved = l_start.texture;
		GameObject[] l_hints = Game.Get<GamepadItem>("ControllerHints").myGameObjects;
		string[] l_names = { "", "a PLAYSTATION pad", "an XBOX pad", "an OUYA pad" };
		// Index i picks both the expected cross texture and the one hint that should be active;
		// counting down ends on index 0, which expects the art saved at launch.
		for (int i = 3; i >= 0; i--) {
			Game.Do("joystick " + l_names[i], "wait 1.1");
			Assert.Same(0 == i ? l_saved : ControllerTextures.sharedInstance.cross[i], l_start.texture);
			Assert.Equal(i, Array.FindIndex(l_hints, l_hint => l_hint.activeSelf));
		}
		Game.Do("joystick some pad", "wait 1.1");
		Texture l_art = l_start.texture;
		Game.Do("wait 1");
		Assert.NotSame(l_art, l_start.texture);
	}

	[Fact]
	public void AHeldStickStepsTheMarkerAndTheHighlightOnceUntilItReturns()
	{
		Game.Launch();
		// Each push goes full right, is held, eases to 0.3 and rises to 1 again, then releases.
		// One push gives 0.5 in the next test and two give 0.7, so a push is one step and the rise
		// within it adds none.
		string[] l_push = { "stick AXIS_LS_X 1", "wait 0.4", "stick AXIS_LS_X 0.3", "wait 0.1", "stick AXIS_LS_X 1", "wait 0.1", "stick AXIS_LS_X 0", "wait 0.1" };
		Game.Do(l_push);
		Game.Do(l_push);
		Assert.Equal(0.7f, Game.Get<ScaleAndPositionGUITexture>("ModeMarker").position.x, 3);
		// With the tray open, the same pushes step the tray highlight instead, ending on the power
		// icon.
		Game.Do("click 1152 648", "wait 1.2");
		Game.Do(l_push);
		Game.Do(l_push);
		Assert.Equal("PowerIcon", Game.Find("Highlight").transform.parent.name);
	}

	[Fact]
	public void StickRightAndDpadRightStepTheMarkerTheSameWay()
	{
		Game.Launch();
		ScaleAndPositionGUITexture l_marker = Game.Get<ScaleAndPositionGUITexture>("ModeMarker");
		// Regression: the stick stepped the other way from the D-pad.
		Game.Do("stick AXIS_LS_X 1", "wait 0.1", "stick AXIS_LS_X 0", "wait 0.1");
		float l_byStick = l_marker.position.x;
		Game.Do("pad BUTTON_DPAD_LEFT", "pad BUTTON_DPAD_RIGHT");
		Assert.Equal(0.5f, l_byStick, 3);
		Assert.Equal(l_byStick, l_marker.position.x);
	}

	[Fact]
	public void TheCharactersIconIgnoresAFarCharacterAndCyclesBack()
	{
		Game.StartMatch();
		IconValue l_icon = Game.Get<IconValue>("CharactersIcon");
		// At x 31 the character is too far, so the icon click shows the off icon and keeps Coco.
		Game.Do("wait 1", "move MainCharacter 31 0 0", "wait 0.5", "click 1152 648", "wait 1.2", "click 1116 540");
		Assert.True(l_icon.offIcon.activeSelf);
		Assert.StartsWith("Coco", Game.Find(Literals.MainCharacter).name);
		Game.Do("move MainCharacter PlayerSpawn", "click 1116 540");
		Assert.StartsWith("Kai", Game.Find(Literals.MainCharacter).name);
		Game.Do("click 1116 540");
		Assert.Equal(0, l_icon.currentValue);
		Assert.True(l_icon.icons[0].activeSelf);
		Assert.StartsWith("Coco", Game.Find(Literals.MainCharacter).name);
	}

	[Fact]
	public void AWetCoconutIsSkippedWhenOnlyOneFits()
	{
		Game.StartMatch();
		Game.Do("wait 2.1", "move AICharacter 6 0 4");
		GameObject l_computer = Game.Find(Literals.AICharacter);
		// A wet coconut fills 2 places in a basket, as MatchTests shows, so it is the nearest fit
		// only with room for 2.
		Assert.True(PickupManager.NearestForCapacity(l_computer, 2).GetComponent<CoconutBehaviour>().isWet);
		Assert.False(PickupManager.NearestForCapacity(l_computer, 1).GetComponent<CoconutBehaviour>().isWet);
	}
}
