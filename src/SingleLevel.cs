/*
 * Drives the menu scene. On start it unlocks level 0, shows each level button as locked or open
 * from the saved "levelN" flags, and opens the level list or the main panel depending on
 * GameController.havenext. Buttons swap between the main, levels and exit panels, and Escape opens
 * the exit panel from the main panel or otherwise returns to main. Every frame the "sound"
 * preference (1 muted, 0 on) sets the volume and the toggle buttons. Picking an unlocked level
 * saves it, shows the loading panel and an interstitial, and loads scene 1 two seconds later.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

public class SingleLevel : MonoBehaviour
{

    public GameObject[] LockImages;
    public GameObject[] LevelText;
    public GameObject SoundOnbtn;
    public GameObject SoundOffBtn;
    public int level;
    public GameObject LoadingPanel;
    public GameObject main;
    public GameObject levelspanel;
    public GameObject ExitPanel;
    public GameObject[] oneTwo;
    private bool _exit;

    private void Start()
    {

        // Invoke below runs on scaled time, so a zero time scale would stop the delayed scene
        // load.
        Time.timeScale = 1;

        // Level 0 is unlocked on every start, so the first button is open even on a fresh install.
        PlayerPrefs.SetInt("level" + 0, 1);
        // LockImages is indexed with the same i, so it needs at least LevelText.Length entries.
        for (int i = 0; i < LevelText.Length; i++)
        {
            if (PlayerPrefs.GetInt("level" + i) == 1)
            {
                LockImages[i].SetActive(false);
                LevelText[i].SetActive(true);
            }
            else
            {
                LockImages[i].SetActive(true);
                LevelText[i].SetActive(false);
            }
        }

        if (GameController.havenext)
        {
            levelspanel.SetActive(true);
            main.SetActive(false);
        }
        else
        {
            levelspanel.SetActive(false);
            main.SetActive(true);
        }
        AdsManager.Instance.showBanner();
    }
    public void Play()
    {
        main.SetActive(false);
        levelspanel.SetActive(true);
        oneTwo[0].SetActive(false);
        oneTwo[1].SetActive(false);
    }
    public void MainMenuScene()
    {
        main.SetActive(true);
        levelspanel.SetActive(false);
        ExitPanel.SetActive(false);
        oneTwo[0].SetActive(true);
        oneTwo[1].SetActive(true);
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (main.activeInHierarchy)
            {
                ExitPanel.SetActive(true);
                main.SetActive(false);
                oneTwo[0].SetActive(true);
                oneTwo[1].SetActive(true);
            }
            else
            {
                MainMenuScene();
            }
        }

		////Sound
		if (PlayerPrefs.GetInt ("sound") == 0) {
			// A missing "sound" key reads as 0, so sound starts on.
			AudioListener.volume = 1;
			SoundOnbtn.SetActive (true);
			SoundOffBtn.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("sound") == 1) {
			print ("aa");
			AudioListener.volume = 0;
			SoundOnbtn.SetActive (false);
			SoundOffBtn.SetActive (true);
		}
    }
    public void Exit()
    {
        Application.Quit();
    }
    public void Cancel()
    {
        ExitPanel.SetActive(false);
        main.SetActive(true);
    }
    public void YesSound()
    {
        PlayerPrefs.SetInt("sound", 1);
        SoundOnbtn.SetActive(false);
        SoundOffBtn.SetActive(true);
    }
    public void NoSound()
    {
        PlayerPrefs.SetInt("sound", 0);
        SoundOnbtn.SetActive(true);
        SoundOffBtn.SetActive(false);
    }
    public void OnLevelClick(int level)
    {
        if (PlayerPrefs.GetInt("level" + level) == 1)
        {
            print("Level:" + level);
            // The chosen level is stored under the bare "level" key, separate from the per-level
            // "levelN" unlock flags.
            PlayerPrefs.SetInt("level", level);
            LoadingPanel.SetActive(true);
            Invoke("Game", 2);
            levelspanel.SetActive(false);
            AdsManager.Instance.ShowInterstitail();
        }
    }
    private void Game()
    {
        SceneManager.LoadScene(1);
    }
    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=com.example.sample.game");
    }
    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
}
