/*
 * The objective panel inside a level. Start writes the level label and fills the objective at
 * once; when IsWrittenEffect is on, it then types the objective letter by letter with a click
 * sound. Skip stops every coroutine on this component and shows the full text. Hiding the panel
 * sets GameManager.isTimeStart.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class levelObjective : MonoBehaviour 
{
	
	public Text LevelNumberTxt;
	public Text LevelObjectiveText;
	public string[] LevelsDescription;
	public AudioSource audioSource;
	public AudioClip typeSound;
	public bool SoundPlay = true;
	public bool IsWrittenEffect =true;
    private bool isWriting = true;
	public float letterPause = 0.2f;

	void Start () 
	{
        LevelNumberTxt.text = "Clear the Track of Level No:" + GameManager.Instance.CurrentLevelNumber;
        // With the effect on, TypeText clears this immediate fill again; with it off, this is the
        // only text shown.
        SkipObjective ();
        if (IsWrittenEffect)
        {
            StartCoroutine(TypeText(LevelObjectiveText, LevelsDescription[GameManager.Instance.CurrentLevelNumber]));
        }
    }

	
	IEnumerator TypeText ( Text WritablText,string Messagetext   )
	{

		WritablText.text = string.Empty;
		if (isWriting) {
			foreach (char letter in Messagetext.ToCharArray()) 
			{ 
				WritablText.text += letter;						
				if (typeSound!= null && SoundPlay) {
					audioSource.clip = typeSound;
					audioSource.PlayOneShot (typeSound);
				}		
				yield return  new WaitForSeconds (letterPause);
			}
			// After one full pass isWriting stays false, so a later TypeText call on this
			// component only clears the text.
			isWriting = false;
		}
	}
	public void Skip (Text WritablText,string Messagetext) 
	{
		// StopAllCoroutines ends typing in progress, so skipping leaves the whole message rather
		// than a half-typed one.
		StopAllCoroutines ();
		WritablText.text = string.Empty;
		WritablText.text = Messagetext;
	}
	public void SkipObjective()
	{
        Skip (LevelObjectiveText, LevelsDescription [GameManager.Instance.CurrentLevelNumber]);
	}
	public void HideObjectivePanel()
	{
		this.gameObject.SetActive (false);
		GameManager.Instance.isTimeStart = true;
	}
}
