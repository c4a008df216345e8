/*
 * Shows a progress screen while a scene loads in the background. Each public entry point starts
 * the same coroutine, which activates this object and starts LoadSceneAsync. Every frame it copies
 * the load progress into a fill image and a percentage label. Once loading reaches the point where
 * activation was held back, it lets the scene switch in.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class AsynLoadingScreen : MonoBehaviour
{
	public Image LoadingImage;
	public Text LoadingPercentageText;
	public string LoadingSceneMainMenu = string.Empty;
	public string GamePlaySceneName = string.Empty;

	public void LoadMainMenu ()
	{
		StartCoroutine (AsynchronousLoad (LoadingSceneMainMenu));
	}

	public void GamePlay ()
	{
        StartCoroutine (AsynchronousLoad (GamePlaySceneName));
	}

	public void Reload ()
	{
		StartCoroutine (AsynchronousLoad (GamePlaySceneName, true));
	}

	IEnumerator AsynchronousLoad (string scene, bool isReload = false)
	{
		this.gameObject.SetActive (true);
		AsyncOperation ao;
		// A reload ignores the scene argument and reloads the active scene by its build index.
		if (isReload)
			ao = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
		else
			ao = SceneManager.LoadSceneAsync (scene);
		// With activation held back, Unity's loader stops at 0.9 progress, and isDone only turns
		// true once the check below allows activation.
		ao.allowSceneActivation = false;
		while (!ao.isDone) {

			// Progress tops out at 0.9 while activation is held, so dividing by 0.9 maps that
			// point to full. For example, 0.45 becomes 0.5, which fills half the image and shows
			// 50%.
			float progress = Mathf.Clamp01 (ao.progress / 0.9f);
                // [0, 0.9] > [0, 1]	

                 LoadingImage.fillAmount = progress;	 
            LoadingPercentageText.text = Mathf.FloorToInt((progress * 100)).ToString() + "%";
			if (ao.progress == 0.9f)
            {
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
	}
}
