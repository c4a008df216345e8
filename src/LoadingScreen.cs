/*
 * Shows a timed progress bar, then switches scenes. Each frame adds the frame time to a timer and
 * fills the image by timer over maxtime. Once the timer passes maxtime, it loads the named scene a
 * single time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LoadingScreen : MonoBehaviour {

    public string LoadingSceneName = "mainMenu";
    public Text LoadingText;
    public Image SliderImg;
    public float time = 0.1f;
    public float maxtime;
    bool isLoaded;

    void Awake()
    {
        Time.timeScale = 1;
    }
	
	// Update is called once per frame
	void Update () {
	
        // isLoaded stops LoadScene from being called again on frames before the new scene replaces
        // this one. With maxtime 3 and time 1.5, the fill is 0.5 and the label shows 50 %.
        if (!isLoaded)
        {
            if (time > maxtime)
            {
                SceneManager.LoadScene(LoadingSceneName);
                isLoaded = true;
            }
            else
            {
                time += Time.deltaTime;
                SliderImg.fillAmount = time / maxtime;
                LoadingText.text = "" + (Mathf.RoundToInt(SliderImg.fillAmount * 100)) + " %";
            }
        }
    }
}
