/*
 * Runs one level of a basket-drop game. Public static flags and counters are polled every frame in
 * Update, which turns them into effects, sounds, panels and delayed calls through Invoke. The
 * PlayerPrefs key "level" picks which LevelBaskets entry is in play. Start resets all static state
 * because statics outlive scene reloads. Public methods load scenes, unlock levels or pause.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    public static bool _complete;

    public static bool _Fail;

    public static bool _pause;


    public GameObject[] Levels;
    /// <summary>
    /// Index into the current level's basket array; nothing in this class advances it.
    /// </summary>
    public static int basketcount;
    //Public arrays for the level ;
    public LevelBaskets[] AllBaskets;



    public ParticleSystem completeEffect;

    public Color[] bgColor;

    public Camera maincamera;

    public GameObject completepanel;
    public GameObject pausepanel;
    public GameObject failpanel;




    public Text ScoreText;


    public GameObject _player;

    public AudioSource dropaaudio;
    public AudioSource failAudio;

    public Image fillerimage;

    public GameObject SkipLevelBtn;
    bool first;

    public static int score;

    public static bool stopscript;
    public static  bool havenext;
    void Awake()
    {
        completeEffect.Stop();
    }
    // Use this for initialization
    void Start()
    {
        dropaaudio.Stop();
        failAudio.Stop();
        _player = GameObject.FindGameObjectWithTag("Play");
        basketcount = 0;
        score = 0;
        first = true;
        Time.timeScale = 1;
        _pause = false;
        _complete = false;
        _Fail = false;

        stopscript = false;
        havenext = false;
        // A missing "sound" key reads as 0, so audio is on by default; values other than 0 or 1
        // leave the volume as it was.
        if (PlayerPrefs.GetInt("sound") == 0)
        {

            AudioListener.volume = 1;
        }

        if (PlayerPrefs.GetInt("sound") == 1)
        {
            print("aa");
            AudioListener.volume =0;

        }
      
    }
    // Update is called once per frame
    void Update()
    {

     if(UnityEngine.Advertisements.Advertisement.IsReady())
        {
            SkipLevelBtn.SetActive(true);
        }
     else
            SkipLevelBtn.SetActive(false);



        ScoreText.text = "" + score;

        if (stopscript)
        {



            // Only on levels 2, 4, 5 and 6 does stopscript disable the Platform on the current
            // basket and clear itself; on other levels the flag stays set.
            if (PlayerPrefs.GetInt("level") == 2 || PlayerPrefs.GetInt("level") == 4 || PlayerPrefs.GetInt("level") == 5 || PlayerPrefs.GetInt("level") == 6)
               
            {

                if (basketcount < AllBaskets[PlayerPrefs.GetInt("level")]._Baskets.Length)
                {
                    AllBaskets[PlayerPrefs.GetInt("level")]._Baskets[basketcount].gameObject.GetComponent<Platform>().enabled = false;
                    stopscript = false;
                }
            }
            
        }



        // Clearing the flag at once means CompleteLevel is scheduled a single time, 1.5 seconds
        // later.
        if (_complete)
        {
            completeEffect.Play();
            completeEffect.gameObject.transform.position = _player.transform.position;
            Invoke("CompleteLevel", 1.5f);
            _complete = false;

        }
        // Keeps the current and next baskets shown and hides the previous one. With basketcount 3
        // it shows baskets 3 and 4 and hides 2; on the last basket only that one is turned on.
        if (basketcount < AllBaskets[PlayerPrefs.GetInt("level")]._Baskets.Length)
        {
            AllBaskets[PlayerPrefs.GetInt("level")]._Baskets[basketcount].SetActive(true);
            if (basketcount + 1 < AllBaskets[PlayerPrefs.GetInt("level")]._Baskets.Length)
            {
                AllBaskets[PlayerPrefs.GetInt("level")]._Baskets[basketcount+1].SetActive(true);
            }
            if (basketcount > 0)
            {
                AllBaskets[PlayerPrefs.GetInt("level")]._Baskets[basketcount-1].SetActive(false);
            }

        }

        if (_Fail)
        {
            // The fail branch runs every frame, so this flag lets FailedLevel be scheduled and the
            // fail sound play only once.
            if (first)
            {
                Invoke("FailedLevel", 2f);
                failAudio.Play();
                first = false;
            }
            // The filler grows 0.002 per frame, so it needs 500 frames to go from 0 to 1. The wait
            // depends on frame rate, after which the scene reloads.
            if (fillerimage.fillAmount < 1)
                fillerimage.fillAmount += 0.002f;
            else
            {
                AdsManager.Instance.Levelcomplete();
                Application.LoadLevel(Application.loadedLevel);
                fillerimage.fillAmount = 0;
                _Fail = false;
            }
        }
    }


    void CompleteLevel()
    {

        // Unlocks the following level without changing "level": on level 2 it sets "level3" to 1.
        PlayerPrefs.SetInt("level" + (PlayerPrefs.GetInt("level") + 1), 1);
        completepanel.SetActive(true);
        _player.SetActive(false);
        _complete = false;
        AdsManager.Instance.ShowInterstitail();


    }

    void FailedLevel()
    {
        _player.SetActive(false);
        failpanel.SetActive(true);
        AdsManager.Instance.ShowInterstitail();


    }

    public void Next()
    {
        SceneManager.LoadScene(0);
        havenext = true;

    }
    public void SkipLevel()
    {
        AdsManager.Instance.ShowRewardedUnityADS();
        // This moves to the next level and then unlocks it. At level 3 it sets "level" to 4 and
        // "level4" to 1. The last level has no next one, so it is played again.
        if (PlayerPrefs.GetInt("level") + 1 < AllBaskets.Length)
        {
            PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
            PlayerPrefs.SetInt("level" + PlayerPrefs.GetInt("level"), 1);
        }
        Application.LoadLevel(Application.loadedLevel);
    }
    public void Retry()
    {
        Application.LoadLevel(Application.loadedLevel);
    }


    public void Pause()
    {
        Invoke("HidePlayer", 0.001f);
        // Invoke runs on scaled time, so the 0.001 s HidePlayer delay takes about one real second
        // at this scale. Resume cancels it if called sooner.
        Time.timeScale = 0.001f;
        _pause = true;
        pausepanel.SetActive(true);

    }

    void HidePlayer()
    {
         _player.SetActive(false);

    }
    public void Resume()
    {
        CancelInvoke("HidePlayer");
        _player.SetActive(true);
        Time.timeScale = 1f;
        pausepanel.SetActive(false);

    }

    public void Home()
    {

        // Goes to scene 0 like Next, but leaves havenext unchanged.
        Application.LoadLevel(0);


    }



}
