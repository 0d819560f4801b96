// Stands in for the movie player plugin: a movie shows nothing and plays for its length with the frame
// step.
using UnityEngine;

public class MoviePlayer : MonoBehaviour
{
	/// <summary>Stand-in only: the placeholder movie's length in seconds.</summary>
	public float length = 3f;

	private float remaining;

	public bool isPlaying
	{
		get { return this.remaining > 0f; }
	}

	public void Play()
	{
		this.remaining = this.length;
	}

	private void Update()
	{
		this.remaining -= Time.deltaTime;
	}
}
