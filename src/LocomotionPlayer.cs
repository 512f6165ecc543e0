/*
 * Drives a character's Animator each frame from the speed and direction that JoystickToEvents
 * computes for its player, using a camera chosen by tag.
 */
using UnityEngine;

[RequireComponent (typeof(Animator))]
public class LocomotionPlayer : MonoBehaviour
{
	public OuyaSDK.OuyaPlayer playerNumber = OuyaSDK.OuyaPlayer.Player1;
	public Camera playerCamera;
	public string keyUp;
	public string keyLeft;
	public string keyDown;
	public string keyRight;
    protected Animator animator;
    private float speed;
    private float direction;
    private Locomotion locomotion;

    void Start()
    {
        playerCamera = Camera.main;
		if (Literals.AICharacter == tag) {
			// A character tagged as the AI character steers relative to the camera tagged for
			// player 2.
			playerCamera = GameObject.FindGameObjectWithTag(Literals.Player2Camera).GetComponent<Camera>();
		}
        animator = GetComponent<Animator>();
        locomotion = new Locomotion(animator);
		JoystickToEvents.SetKeys(playerNumber, keyUp, keyLeft, keyDown, keyRight);
    }

    void Update()
    {
        if (animator && playerCamera)
        {
			JoystickToEvents.DoForPlayer(playerNumber, this.transform, playerCamera.transform, ref speed, ref direction);
            // Speed 0..1 becomes 0..6, and direction -1..1 becomes -180..180 degrees.
            locomotion.Do(speed * 6, direction * 180.0f);
        }
    }
}
