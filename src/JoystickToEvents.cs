/*
 * Steers a character from gamepad or keyboard input and returns a speed and a turn direction
 * relative to the character's facing. SetKeys stores four key names per player in a shared table.
 * DoForPlayer copies that player's keys and identity into static fields, runs Do, then puts the
 * defaults back. Do reads a gamepad stick for every player except Player0. If the stick is near
 * rest, it falls back to arrow axes for Player0 and Player1, or to the stored keys with a smoothed
 * ramp for the other players.
 */
using System;
using System.Collections;
using UnityEngine;

public class JoystickToEvents : MonoBehaviour
{
	/// <summary>
	/// Maps each player to four key names in up, left, down, right order. It is created lazily by
	/// whichever of SetKeys or DoForPlayer runs first.
	/// </summary>
	static Hashtable KeysForPlayer;
	static string defaultKeyW = "w";
	static string defaultKeyA = "a";
	static string defaultKeyS = "s";
	static string defaultKeyD = "d";
	/// <summary>
	/// These are the working keys that Do reads. They hold a player's keys only during a
	/// DoForPlayer call and otherwise hold the defaults.
	/// </summary>
	static string keyW = "w";
	static string keyA = "a";
	static string keyS = "s";
	static string keyD = "d";
	
	static public void SetKeys(OuyaSDK.OuyaPlayer a_player, string a_W, string a_A, string a_S, string a_D) {
		if (null == KeysForPlayer) {
			KeysForPlayer = new Hashtable();
		}
		string[] keyList = new string[4];
		keyList[0] = a_W;
		keyList[1] = a_A;
		keyList[2] = a_S;
		keyList[3] = a_D;
		// Calling again for the same player replaces its keys instead of adding a second entry.
		if (KeysForPlayer.Contains(a_player)) {
			KeysForPlayer[a_player] = keyList;
		} else {
			KeysForPlayer.Add(a_player, keyList);
		}
	}
	
	static OuyaSDK.OuyaPlayer myPlayer;
	static public void DoForPlayer(OuyaSDK.OuyaPlayer a_player, Transform root, Transform camera,  ref float speed, ref float direction) {
		myPlayer = a_player;
		if (null == KeysForPlayer) {
			KeysForPlayer = new Hashtable();
		} else {
			if (KeysForPlayer.Contains(a_player)) {
				string[] keyList = KeysForPlayer[a_player] as string[];
				keyW = keyList[0];
				keyA = keyList[1];
				keyS = keyList[2];
				keyD = keyList[3];
			} 
		}
        // Do depends on the statics set above, so they must be set before the call and reset after
        // it. A player with no stored keys then runs with the defaults.
        Do(root, camera, ref speed, ref direction);
		keyW = defaultKeyW;
		keyA = defaultKeyA;
		keyS = defaultKeyS;
		keyD = defaultKeyD;
		myPlayer = defaultPlayer;
    }

    public static void Do(Transform root, Transform camera, ref float speed, ref float direction)
    {
		Vector3 rootDirection = root.forward;

		float stickHorizontal = 0.0F;
		float stickVertical = 0.0F;
		// Player0 never reads a gamepad. Other players try ZAXIS/RZAXIS first, and if both are
		// under 0.05 they take the left stick at half strength, so a stick at 0.8 gives 0.4.
		if (myPlayer != OuyaSDK.OuyaPlayer.Player0) {
			stickHorizontal = OuyaInputManager.GetAxis(OuyaSDK.KeyEnum.ZAXIS, myPlayer);
			stickVertical = OuyaInputManager.GetAxis(OuyaSDK.KeyEnum.RZAXIS, myPlayer);
			if (Mathf.Abs(stickHorizontal) < 0.05F && Mathf.Abs(stickVertical) < 0.05) {
				stickHorizontal = OuyaInputManager.GetAxis(OuyaSDK.KeyEnum.LEFT_STICK_X, myPlayer) / 2.0F;
				stickVertical = OuyaInputManager.GetAxis(OuyaSDK.KeyEnum.LEFT_STICK_Y, myPlayer) / 2.0F;
			}
		}
        float h = stickHorizontal;
        float v = -stickVertical;
        if (Mathf.Abs(h) < 0.05 && Mathf.Abs(v) < 0.05)
        {
			// The keyboard is used only when the stick reading is under 0.05 on both axes.
			if (myPlayer == OuyaSDK.OuyaPlayer.Player0 || myPlayer == OuyaSDK.OuyaPlayer.Player1) {
            h = Input.GetAxis("Horizontal");
            v = Input.GetAxis("Vertical");
            if (Input.GetKey(KeyCode.UpArrow) 
			|| Input.GetKey(KeyCode.DownArrow)
			|| Input.GetKey(KeyCode.LeftArrow)
			|| Input.GetKey(KeyCode.RightArrow)) {
                // Arrow keys move at half strength unless LeftShift is held, so a full axis of 1
                // becomes 0.5.
                if (!Input.GetKey(KeyCode.LeftShift)) {
                    h /= 2.0F;
                    v /= 2.0F;
                }
            } 
			} else {
				h = 0.0F;
				v = 0.0F;
				bool upPressed = Input.GetKey(keyW);
				bool downPressed = Input.GetKey(keyS);
				bool leftPressed = Input.GetKey(keyA);
				bool rightPressed = Input.GetKey(keyD);

				// vertical
				if (upPressed || downPressed) {
					if (upPressed) {
						// Each frame a held key moves the saved axis by deltaTime toward ±1, so
						// with 0.02 s frames 25 frames of holding reach 0.5. Holding both keys
						// cancels out. On release the value decays back to 0 at the same rate.
						// These saved values are shared by every player that uses this branch.
						sva = Mathf.Min(sva + Time.deltaTime, 1.0F);
					}
					if (downPressed) {
						sva = Mathf.Max(sva - Time.deltaTime, -1.0F);
					}
				} else {
					if (sva < 0.0F) {
						sva = Mathf.Min(sva + Time.deltaTime, 0.0F);
					} else if (sva > 0.0F) {
						sva = Mathf.Max(sva - Time.deltaTime, 0.0F);
					}
				}
				
				// horizontal
				if (rightPressed || leftPressed) {
					if (rightPressed) {
						sha = Mathf.Min(sha + Time.deltaTime, 1.0F);
					}
					if (leftPressed) {
						sha = Mathf.Max(sha - Time.deltaTime, -1.0F);
					}
				} else {
					if (sha < 0.0F) {
						sha = Mathf.Min(sha + Time.deltaTime, 0.0F);
					} else if (sha > 0.0F) {
						sha = Mathf.Max(sha - Time.deltaTime, 0.0F);
					}
				}
				
				h = sha;
				v = sva;
			}
        }

        Vector3 targetDirection = new Vector3(h, 0, v);

        Vector3 cameraDirection = camera.forward; cameraDirection.y = 0;
        // Rotates the input from world forward to the flattened camera forward, so pushing up
        // moves away from the camera.
        Quaternion referentialShift = Quaternion.FromToRotation(Vector3.forward, cameraDirection);
        Vector3 moveDirection = referentialShift * targetDirection;

        Vector2 tempAxis = new Vector2(h, v);

        // Diagonal input (1,1) has a magnitude of 1.414, which clamps to 1.
        speed = Mathf.Clamp(tempAxis.magnitude, 0.0F, 1.0F);

        if (speed > 0.01F)
        {
            Vector3 axis = Vector3.Cross(rootDirection, moveDirection);
            // The angle is scaled to -1..1 and signed by the cross product. Input 90° to the right
            // of the facing gives a cross y of +1, so direction is 0.5.
            direction = Vector3.Angle(rootDirection, moveDirection) / 180.0f * (axis.y < 0 ? -1 : 1);
			if (h != 0.0F || v != 0.0F) {
				Debug.Log(string.Concat(myPlayer, " ", h, " ", v, " ", direction));
			}
        }
        else
        {
            direction = 0.0F;
        }
    }
	
	static OuyaSDK.OuyaPlayer defaultPlayer = OuyaSDK.OuyaPlayer.Player0;	// Player0 is WASD or Player1 gamepad
	static float sha;		// saved horizontal axis
	static float sva;		// saved vertical axis
}
