/*
 * A single-page level picker with the same unlock floor, lock rule and level start as the two-page
 * picker, without page animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelSelectionSInglePage : MonoBehaviour {
    
	public Transform BackButton;
	public Transform ObjectivePanel;
	public Transform LoadAsynScreen;
    public GameObject[] LockImages;
    void OnEnable()
    {   
        if (GameManager.Instance.GetLevelUnlock() < 1)
        {
            GameManager.Instance.SetLevelUnlock();
        }
        
        // Lock i is hidden when i is below the unlock count, so with 1 unlocked only lock 0 hides.
        for(int i=0;i<LockImages.Length;i++)
        {
            if (i<GameManager.Instance.GetLevelUnlock())
            {
                LockImages[i].SetActive(false);
            }
            else
            {
                LockImages[i].SetActive(true);
            }
        }
    }


	public void LevelSelect(int LevelNumber)
	{
		// The chosen level is stored in GameManager before the loading screen is activated and the
		// load starts.
		GameManager.Instance.CurrentLevelNumber = LevelNumber;
		Next ();
	}

	public void Next()
	{
		LoadAsynScreen.gameObject.SetActive (true);
		LoadAsynScreen.GetComponent<AsynLoadingScreen> ().GamePlay ();
	}
}
