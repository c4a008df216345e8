/*
 * Plays the button click through one shared instance, which Awake sets; PlayButtonSound needs
 * ButtonSource set first.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance;
	public AudioSource ButtonSource;
	public AudioClip ButtonSound;

	void Awake()
	{
		instance = this;
	}
	public void PlayButtonSound()
	{
		ButtonSource.PlayOneShot (ButtonSound);
	}
}
