/*
 * Turns global fog off only while this camera renders, then puts back whatever fog setting was in
 * place before.
 */
using UnityEngine;

public class DisableFogOnCamera : MonoBehaviour {
	bool revertFogState = true;
	void OnPreRender() {
		revertFogState = RenderSettings.fog;
		RenderSettings.fog = false;
	}
	void OnPostRender() {
		RenderSettings.fog = revertFogState;
	}
}
