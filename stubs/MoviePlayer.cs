// Stands in for the movie player plugin: a movie shows nothing and plays for its length with the frame
// step.
using UnityEngine;

public class MoviePlayer : MonoBehaviour
{
	private float remaining;

	public bool isPlaying
	{
		get { return this.remaining > 0f; }
	}

	/// <summary>Plays the placeholder movie, 3 seconds long.</summary>
	public void Play()
	{
		this.remaining = 3f;
	}

	private void Update()
	{
		this.remaining -= Time.deltaTime;
	}
}
