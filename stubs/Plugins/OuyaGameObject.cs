// Stand-in for the OUYA SDK's OuyaGameObject: one method a console event, which the host calls and
// which calls every listener registered for that event. Not the SDK.
using UnityEngine;

public class OuyaGameObject : MonoBehaviour
{
	public void MenuButtonUp() { System.Array.ForEach(OuyaSDK.g_menuButtonUp.ToArray(), l_listener => l_listener.OuyaMenuButtonUp()); }

	public void MenuAppearing() { System.Array.ForEach(OuyaSDK.g_menuAppearing.ToArray(), l_listener => l_listener.OuyaMenuAppearing()); }

	public void Pause() { System.Array.ForEach(OuyaSDK.g_pause.ToArray(), l_listener => l_listener.OuyaOnPause()); }

	public void Resume() { System.Array.ForEach(OuyaSDK.g_resume.ToArray(), l_listener => l_listener.OuyaOnResume()); }

	public void JoystickCalibration() { System.Array.ForEach(OuyaSDK.g_joystickCalibration.ToArray(), l_listener => l_listener.OuyaOnJoystickCalibration()); }
}
