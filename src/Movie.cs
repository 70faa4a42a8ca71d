using UnityEngine;

/// <summary>
/// The attribute guarantees an AudioSource, so the null check in Play only matters if the component
/// is removed at runtime.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class Movie : MonoBehaviour {

	public MovieTexture movie;
	private AudioSource _audio;

	void Start () {
		GetComponent<UnityEngine.UI.RawImage> ().texture = movie;
		_audio = GetComponent<AudioSource>();
	}

	public void Play()
	{
		// Throws if no movie is assigned; IsPlaying tolerates a null movie but Play does not.
		movie.Play();

		/* If there is any audio-component linked to the movie play it */
		if (_audio != null) {
			_audio.Play();
		}
	}
	
	/// <summary>
	/// Determines whether the movie is playing.
	/// </summary>
	/// <returns><c>true</c> if this instance is playing; otherwise, <c>false</c>.</returns>
	public bool IsPlaying() {
		return movie != null && movie.isPlaying;
	}
}
