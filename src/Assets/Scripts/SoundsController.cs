/*
 * Plays short sound effects from five AudioSources on this object, picked by component order:
 * click, play, delete, warning, camera.
 */
using UnityEngine;

public class SoundsController : MonoBehaviour
{
	private AudioSource AS_Click; 
	private AudioSource AS_Play;
	private AudioSource AS_Delete;
	private AudioSource AS_Warning;
	private AudioSource AS_Camera;

	void Start()
	{
		// The object needs at least five AudioSources, or indexing throws. Play calls made before
		// Start find null fields.
		AS_Click = GetComponents<AudioSource>()[0];
		AS_Play = GetComponents<AudioSource>()[1];
		AS_Delete = GetComponents<AudioSource>()[2];
		AS_Warning = GetComponents<AudioSource>()[3];
		AS_Camera = GetComponents<AudioSource>()[4];
	}

	public void PlayClick()
	{
		AS_Click.Play();
	}

	public void PlayGame()
	{
		AS_Play.Play();
	}

	public void PlayDelete()
	{
		AS_Delete.Play();
	}

	public void PlayWarning()
	{
		AS_Warning.Play();
	}

	public void PlayCamera()
	{
		AS_Camera.Play();
	}
}
