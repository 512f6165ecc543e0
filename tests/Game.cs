using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scene as its host does: frames, input and console events.
/// </summary>
public static class Game
{
	/// <summary>
	/// A fresh launch: the example's scene, the store unpaid and, unless kept, no saved preferences.
	/// </summary>
	public static void Launch(bool a_keepPreferences = false)
	{
		if (!a_keepPreferences) {
			PlayerPrefs.DeleteAll();
		}
		OuyaSDK.setProductOwnedForTest(Scene.ProductId, false);
		Scene.Build();
		Host.Frames(0.5f);
	}

	/// <summary>
	/// A launch, then the start button clicked: a one-player match runs.
	/// </summary>
	public static void StartMatch()
	{
		Launch();
		Do("click 640 110");
	}

	/// <summary>
	/// Host commands, as the example reads them.
	/// </summary>
	public static void Do(params string[] a_commands)
	{
		Array.ForEach(a_commands, Host.Run);
	}

	public static GameObject Find(string a_nameOrTag) { return Engine.Lookup(a_nameOrTag); }

	public static T Get<T>(string a_nameOrTag) where T : Component { return Find(a_nameOrTag).GetComponent<T>(); }

	/// <summary>
	/// What a_action prints (logs, errors, changed texts).
	/// </summary>
	public static string Output(Action a_action)
	{
		TextWriter l_out = Console.Out;
		StringWriter l_capture = new StringWriter();
		Console.SetOut(l_capture);
		try {
			a_action();
		} finally {
			Console.SetOut(l_out);
		}
		return l_capture.ToString();
	}
}
