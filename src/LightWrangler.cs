/* LightWrangler.cs */
using UnityEngine;

public class LightWrangler : MonoBehaviour
{
	/// <summary>
	/// Lights hidden only while this camera renders.
	/// </summary>
	public GameObject[] lights;

	/// <summary>
	/// Disabled before culling and again before rendering, then re-enabled after this camera
	/// renders.
	/// </summary>
	void OnPreCull () {
		for (int i = 0; i < lights.Length; i++) {
			lights[i].SetActive (false);
		}
	}

	void OnPreRender () {
		for (int i = 0; i < lights.Length; i++) {
			lights[i].SetActive (false);
		}
	}

	void OnPostRender () {
		for (int i = 0; i < lights.Length; i++) {
			lights[i].SetActive (true);
		}
	}
}
