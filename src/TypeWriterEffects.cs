/*
 * Shows the current level's number and objective when enabled. The full objective is set at once,
 * then a coroutine clears it and types it back one character every letterPause seconds. Each
 * letter plays one of two clips at a random pitch. PlayGame hides this panel's parent and starts
 * loading gameplay through the loading screen.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TypeWriterEffects : MonoBehaviour 
{

	public GameObject AsynchronusScreen;
	public Text LevelObjectiveText;
	public Text LevelNumberTxt;
	public string[] LevelsDescription;
	public AudioSource efxSource;
	public AudioClip typeSound1;
	public AudioClip typeSound2;
	public bool SoundPlay = true;
	bool isWriting = true;
	public float letterPause = 0.2f;
	public float lowPitchRange = 0.95f;
	public float highPitchRange = 1.05f;

	void OnEnable () {
		LevelNumberTxt.text = GameManager.Instance.CurrentLevelNumber.ToString ();
		// Skip fills the text at once, but TypeText starts right after and clears it, so the typed
		// version is what shows. LevelsDescription needs an entry at every level number used.
		Skip (LevelObjectiveText, LevelsDescription [GameManager.Instance.CurrentLevelNumber]);
		StartCoroutine (TypeText (LevelObjectiveText, LevelsDescription[GameManager.Instance.CurrentLevelNumber]));
	} 

	public void RandomizeSE(params AudioClip[] clips)
	{
		// Integer Random.Range excludes the maximum, so with two clips the index is 0 or 1. The
		// float pitch range includes both ends.
		int randomIndex = Random.Range(0, clips.Length);
		float randompitch = Random.Range(lowPitchRange, highPitchRange);
		
		efxSource.pitch = randompitch;
		efxSource.PlayOneShot(clips[randomIndex]);
	}

	IEnumerator TypeText ( Text WritablText,string Messagetext   )
	{
		
		WritablText.text = string.Empty;
		if (isWriting) {
			foreach (char letter in Messagetext.ToCharArray()) 
			{ 
				WritablText.text += letter;						
				if (typeSound1 != null  && typeSound2 != null && SoundPlay) {
					RandomizeSE (typeSound1,typeSound2);
				}		
				yield return  new WaitForSeconds (letterPause);
			}
		}
	}
	public void Skip (Text WritablText,string Messagetext) 
	{
		StopCoroutine (TypeText (WritablText,Messagetext));
		WritablText.text = string.Empty;
		WritablText.text = Messagetext;
	}


	public void PlayGame()
	{
		// The loading screen must be active before GamePlay starts its coroutine.
		AsynchronusScreen.SetActive (true);
		transform.parent.gameObject.SetActive (false);
		AsynchronusScreen.GetComponent<AsynLoadingScreen> ().GamePlay ();
	}

}
