// Replacement for iTween, written from the scripts' calls: MoveTo, FadeTo, AudioTo and Stop, linear
// over `time`. A running tween is an iTween component on its object. Not the real library.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Key names the scripts use; keys are read case-insensitively.
	/// </summary>
	public static class Args
	{
		public static string position = "position";
		public static string time = "time";
		public static string oncomplete = "oncomplete";
	}

	private enum Kind { Move, Fade, Audio }

	private static readonly List<iTween> g_running = new List<iTween>();

	private Kind m_kind;
	private Hashtable m_args;
	private float m_elapsed;
	private float m_lastRealtime;
	private Vector3 m_fromPosition;
	private float m_fromValue;
	private float m_fromPitch;

	/// <summary>
	/// Moves the object to `position`.
	/// </summary>
	public static void MoveTo(GameObject a_target, Hashtable a_args) { Launch(a_target, Kind.Move, a_args); }

	/// <summary>
	/// Fades the `alpha` of the object's GUITexture colour, or of its GUIText's.
	/// </summary>
	public static void FadeTo(GameObject a_target, Hashtable a_args) { Launch(a_target, Kind.Fade, a_args); }

	/// <summary>
	/// Tweens the object's AudioSource volume and pitch.
	/// </summary>
	public static void AudioTo(GameObject a_target, float a_volume, float a_pitch, float a_time)
	{
		Hashtable l_args = new Hashtable();
		l_args["volume"] = a_volume;
		l_args["pitch"] = a_pitch;
		l_args[Args.time] = a_time;
		Launch(a_target, Kind.Audio, l_args);
	}

	/// <summary>
	/// Removes the object's tweens.
	/// </summary>
	public static void Stop(GameObject a_target)
	{
		g_running.FindAll(l_tween => l_tween.gameObject == a_target).ForEach(l_tween => l_tween.End());
	}

	/// <summary>
	/// A new tween of a kind replaces the one of that kind running on the object, unless it asks for
	/// the very same: then the running one goes on.
	/// </summary>
	private static void Launch(GameObject a_target, Kind a_kind, Hashtable a_args)
	{
		Hashtable l_args = new Hashtable();
		foreach (DictionaryEntry l_entry in a_args) {
			l_args[((string)l_entry.Key).ToLower()] = l_entry.Value;
		}
		g_running.RemoveAll(l_tween => !l_tween);
		List<iTween> l_same = g_running.FindAll(l_tween => l_tween.gameObject == a_target && l_tween.m_kind == a_kind);
		if (l_same.Exists(l_tween => l_tween.AsksFor(l_args))) {
			return;
		}
		l_same.ForEach(l_tween => l_tween.End());
		iTween l_new = a_target.AddComponent<iTween>();
		l_new.m_kind = a_kind;
		l_new.m_args = l_args;
		l_new.m_lastRealtime = Time.realtimeSinceStartup;
		l_new.m_fromPosition = a_target.transform.position;
		AudioSource l_audio = a_target.GetComponent<AudioSource>();
		l_new.m_fromValue = Kind.Audio == a_kind ? l_audio.volume : l_new.alpha;
		l_new.m_fromPitch = Kind.Audio == a_kind ? l_audio.pitch : 0;
		g_running.Add(l_new);
	}

	private bool AsksFor(Hashtable a_args)
	{
		foreach (DictionaryEntry l_entry in a_args) {
			if (!Equals(m_args[l_entry.Key], l_entry.Value)) {
				return false;
			}
		}
		return m_args.Count == a_args.Count;
	}

	private float alpha
	{
		get {
			GUITexture l_texture = GetComponent<GUITexture>();
			GUIText l_text = GetComponent<GUIText>();
			return l_texture ? l_texture.color.a : l_text ? l_text.color.a : 0;
		}
		set {
			GUITexture l_texture = GetComponent<GUITexture>();
			GUIText l_text = GetComponent<GUIText>();
			if (l_texture) {
				l_texture.color.a = value;
			} else if (l_text) {
				l_text.color.a = value;
			}
		}
	}

	private float Value(string a_key) { return Convert.ToSingle(m_args[a_key]); }

	/// <summary>
	/// After `time` seconds (real ones under ignoretimescale) the target value is set exactly,
	/// `oncomplete` goes to `oncompletetarget` (by default this object) and the tween is removed.
	/// </summary>
	private void Update()
	{
		if (!g_running.Contains(this)) {
			return;
		}
		float l_now = Time.realtimeSinceStartup;
		m_elapsed += true.Equals(m_args["ignoretimescale"]) ? l_now - m_lastRealtime : Time.deltaTime;
		m_lastRealtime = l_now;
		float l_time = m_args.ContainsKey(Args.time) ? Value(Args.time) : 1;
		float l_share = l_time > 0 ? Mathf.Clamp(m_elapsed / l_time, 0, 1) : 1;
		switch (m_kind) {
			case Kind.Move:
				transform.position = m_fromPosition + ((Vector3)m_args[Args.position] - m_fromPosition) * l_share;
				break;
			case Kind.Fade:
				alpha = Mathf.Lerp(m_fromValue, Value("alpha"), l_share);
				break;
			default:
				AudioSource l_audio = GetComponent<AudioSource>();
				l_audio.volume = Mathf.Lerp(m_fromValue, Value("volume"), l_share);
				l_audio.pitch = Mathf.Lerp(m_fromPitch, Value("pitch"), l_share);
				break;
		}
		if (l_share >= 1) {
			End();
			string l_method = m_args[Args.oncomplete] as string;
			GameObject l_target = m_args["oncompletetarget"] as GameObject;
			if (null != l_method) {
				(l_target ? l_target : gameObject).SendMessage(l_method, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	private void End()
	{
		g_running.Remove(this);
		Destroy(this);
	}
}
