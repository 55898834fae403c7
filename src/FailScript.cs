/*
 * Handles the level-failure screen. FailClick shows at most one interstitial per scene load,
 * nearly freezes time, plays the fail sound and swaps the controls for the fail dialog. Restart
 * and MainMenu destroy the gameplay root, add a loading screen under the canvas, restore the time
 * scale and load a level.
 */
using UnityEngine;

public class FailScript : MonoBehaviour
{
	public GameObject Loading;
	public GameObject GP_Controls;
	public GameObject FailDialog;
	public GameObject admob;
    public bool DisplayAds;
    public bool displayAdsOnce;
	void Start ()
	{
        admob = GameObject.FindGameObjectWithTag("admob");
        // Starts the level at normal speed, whatever time scale was set before.
        Time.timeScale = 1;
	}

    void Awake()
    {
	}
	void Update ()
	{
	
	}
	public void FailClick ()
	{
        showAds();
        // Uses a tiny value rather than 0, so gameplay almost stops while the time scale stays
        // above zero.
        Time.timeScale = 0.0001f;
        GameObject.Find("FailSound").audio.Play();
        GP_Controls.SetActive(false);
        FailDialog.SetActive(true);
	}
    void showAds()
    {
        // displayAdsOnce is never reset in this class, so repeated fail clicks within one scene
        // load request the interstitial only once.
        if (!displayAdsOnce)
        {
            displayAdsOnce = true;
            if (!ConsoliPELDERIXUtills.areAdsRemoved())
            {
                PlayerPrefs.SetInt("ChartBoastPart", 1);
                Debug.Log("***************** Show Interstitial GamePlay********************");
                ConsoliAds.Instance.ShowAd(2);
            }
        }
    }

    public void Restart()
    {
        Destroy(GameObject.Find("GP"));
        GameObject.FindGameObjectWithTag("Heli").GetComponent<RadarSystem>().enabled = false;
        GameObject loadingAssets = Instantiate(Resources.Load("LoadingScreen")) as GameObject;
        // Passing false keeps the prefab's local layout instead of keeping its world position when
        // it is placed under the Canvas.
        loadingAssets.transform.SetParent(GameObject.Find("Canvas").transform, false);

        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void MainMenu()
    {
        Destroy(GameObject.Find("GP"));
        GameObject.FindGameObjectWithTag("Heli").GetComponent<RadarSystem>().enabled = false;
        GameObject loadingAssets = Instantiate(Resources.Load("LoadingScreen")) as GameObject;
        loadingAssets.transform.SetParent(GameObject.Find("Canvas").transform, false);
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }

}
