/*
 * A two-page level picker. The pages are shown and hidden with animator triggers, lock images
 * follow the stored unlock count, and choosing a level stores it in GameManager and starts the
 * gameplay load.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelSelection : MonoBehaviour {

	public float AnimaSpeed = 0.5f;
	Animator anim1;
	Animator anim2;
	public Button PreviousButton; 
	public Button NextButton;
	public Transform LevelPanel1;
	public Transform LevelPanel2;
	public Transform ObjectivePanel;
	public Transform LoadAsynScreen;
	public GameObject[] LockImages;
	 
void OnEnable()
	{
        // When the stored unlock count is below 1, SetLevelUnlock is called before the locks are
        // drawn.
        if(GameManager.Instance.GetLevelUnlock()<1)
        {
            GameManager.Instance.SetLevelUnlock();
        }
		anim2 = LevelPanel2.GetComponent<Animator> ();
		anim1 = LevelPanel1.GetComponent<Animator> ();
		// Levels above 5 open on the second page and others on the first, so level 6 triggers
		// NextLevel.
		if(GameManager.Instance.CurrentLevelNumber>5)
        {
			NextLevel ();
		}
        else
        {
			PreviousLevel ();
		}

		// Lock i is hidden when i is below the unlock count. With 3 unlocked, locks 0 to 2 hide
		// and the rest show.
		for (int i = 0; i < LockImages.Length; i++) 
		{
			if (i < GameManager.Instance.GetLevelUnlock ()) 
			{
				LockImages [i].SetActive (false);
			}
            else
            {
				LockImages [i].SetActive (true);
			}
		}
	}

	public void NextLevel()
	{
		// Only the button leading back to the other page stays enabled.
		NextButton.interactable = false;
		PreviousButton.interactable = true;
		anim2.SetTrigger ("ShowLevelPanel");
		anim1.SetTrigger ("HideLevelPanel");

	}

	public void PreviousLevel()
	{
		NextButton.interactable = true;
		PreviousButton.interactable = false;
		anim2.SetTrigger ("HideLevelPanel");
		anim1.SetTrigger ("ShowLevelPanel");
	} 


	public void LevelSelect(int LevelNumber)
	{
		GameManager.Instance.CurrentLevelNumber = LevelNumber;
		Next ();
	}

	public void Next()
	{
		LoadAsynScreen.gameObject.SetActive (true);
		LoadAsynScreen.GetComponent<AsynLoadingScreen> ().GamePlay ();
	}
}
