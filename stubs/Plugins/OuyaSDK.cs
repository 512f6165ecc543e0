// Stand-in for the OUYA console SDK, written from the scripts' calls: the players, the key names,
// the console's event listeners, the cursor call and a store that answers unpaid. Not the SDK.
using System.Collections.Generic;

public class OuyaSDK
{
	/// <summary>
	/// Player0 is the keyboard, Player1 (player1) the first gamepad, Player2 a second player.
	/// </summary>
	public enum OuyaPlayer { Player0 = 0, Player1 = 1, player1 = 1, Player2 = 2 }

	/// <summary>
	/// AXIS_LS_X names the same left stick axis as LEFT_STICK_X.
	/// </summary>
	public enum KeyEnum { BUTTON_O, BUTTON_MENU, BUTTON_DPAD_LEFT, BUTTON_DPAD_RIGHT, LEFT_STICK_X, LEFT_STICK_Y, ZAXIS, RZAXIS, AXIS_LS_X = LEFT_STICK_X }

	public interface IMenuButtonUpListener { void OuyaMenuButtonUp(); }

	public interface IMenuAppearingListener { void OuyaMenuAppearing(); }

	public interface IPauseListener { void OuyaOnPause(); }

	public interface IResumeListener { void OuyaOnResume(); }

	public interface IJoystickCalibrationListener { void OuyaOnJoystickCalibration(); }

	internal static readonly List<IMenuButtonUpListener> g_menuButtonUp = new List<IMenuButtonUpListener>();
	internal static readonly List<IMenuAppearingListener> g_menuAppearing = new List<IMenuAppearingListener>();
	internal static readonly List<IPauseListener> g_pause = new List<IPauseListener>();
	internal static readonly List<IResumeListener> g_resume = new List<IResumeListener>();
	internal static readonly List<IJoystickCalibrationListener> g_joystickCalibration = new List<IJoystickCalibrationListener>();
	private static readonly HashSet<string> g_owned = new HashSet<string>();

	private static void Register<T>(List<T> a_listeners, T a_listener)
	{
		if (!a_listeners.Contains(a_listener)) {
			a_listeners.Add(a_listener);
		}
	}

	public static void registerMenuButtonUpListener(IMenuButtonUpListener a_listener) { Register(g_menuButtonUp, a_listener); }
	public static void unregisterMenuButtonUpListener(IMenuButtonUpListener a_listener) { g_menuButtonUp.Remove(a_listener); }
	public static void registerMenuAppearingListener(IMenuAppearingListener a_listener) { Register(g_menuAppearing, a_listener); }
	public static void unregisterMenuAppearingListener(IMenuAppearingListener a_listener) { g_menuAppearing.Remove(a_listener); }
	public static void registerPauseListener(IPauseListener a_listener) { Register(g_pause, a_listener); }
	public static void unregisterPauseListener(IPauseListener a_listener) { g_pause.Remove(a_listener); }
	public static void registerResumeListener(IResumeListener a_listener) { Register(g_resume, a_listener); }
	public static void unregisterResumeListener(IResumeListener a_listener) { g_resume.Remove(a_listener); }
	public static void registerJoystickCalibrationListener(IJoystickCalibrationListener a_listener) { Register(g_joystickCalibration, a_listener); }
	public static void unregisterJoystickCalibrationListener(IJoystickCalibrationListener a_listener) { g_joystickCalibration.Remove(a_listener); }

	/// <summary>
	/// The store answers unpaid: no product is owned unless a test marks it bought.
	/// </summary>
	public static bool isProductOwned(string a_productId) { return g_owned.Contains(a_productId); }

	/// <summary>
	/// Every purchase is refused; only a product that a test marked bought counts as bought.
	/// </summary>
	public static bool requestPurchase(string a_productId) { return g_owned.Contains(a_productId); }

	/// <summary>
	/// Stand-in only, for a test's own call.
	/// </summary>
	public static void setProductOwnedForTest(string a_productId, bool a_owned)
	{
		if (a_owned) {
			g_owned.Add(a_productId);
		} else {
			g_owned.Remove(a_productId);
		}
	}

	public static class OuyaJava
	{
		/// <summary>
		/// Stand-in only: whether the console's cursor shows.
		/// </summary>
		public static bool cursorShown;

		public static void JavaShowCursor(bool a_show) { cursorShown = a_show; }
	}
}
