/*
 * Runs one level of the driving game. Start reads saved progress from PlayerPrefs, spawns the
 * prefab for the saved level with day or night lighting, and starts gCarDist. Each unpaused frame
 * then sets the engine pitch and the pedal values. Win and Lose, called from gCarDist and ghead,
 * end the level once, save progress, show a result screen and pause through SetPause, which also
 * freezes Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class gGame : MonoBehaviour {

    public CarController car;

    private AudioSource _snd;
    private int p_currentLevel = 1;
    /// <summary>
    /// Highest level won, saved as pelevel; gLevels unlocks its buttons from it.
    /// </summary>
    private int p_endedLevel;
    /// <summary>
    /// Public so gMenuBuy can lower it after a purchase, which keeps the next save from restoring
    /// the spent points.
    /// </summary>
    public int p_Score;
    private int p_ScoreNeed;
    private int p_Money;
    private int p_Time;
    private int p_TimeNeed;
    // The stars this run earns; no rule lowers them, so a win earns all three.
    private int p_levelStars = 3;
    private int p_maxLevel = 6;
    public Text txtScore;
    public bool m_moveUp = true;
    /// <summary>
    /// Set by the first Win or Lose, so later calls do nothing; a reload builds a fresh instance.
    /// </summary>
    private bool endlevel = false;
    private bool pause = false;
    // Создание объектов
    public GameObject[] level;
    public GameObject player;

    public gCarDist cdist;
    private int frame;
    public float moveUp;
    public float moveDown;
    public GameObject screenGame;
    public GameObject screenPause;
    public GameObject screenWin;
    public GameObject screenLose;

    /// <summary>
    /// m_lpedal and m_rpedal hold 0 or 1, set by PlayerMove on each unpaused frame.
    /// </summary>
    public float m_lpedal;
    public float m_rpedal;
    public float m_wheel;

    public Material darksky, lightsky, Clouds;
    public Light dirlight;
    public GameObject projector;
    /// <summary>
    /// Found by name in Start and switched on only for night levels.
    /// </summary>
    private GameObject fara, faraf;

    private PedalLeft _pedalLeft;
    private PedalRight _pedalRight;

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        
        fara = GameObject.Find("Fara");
        faraf = GameObject.Find("faraf");
        _snd = GetComponent<AudioSource>();

        // Saved data must load first so that LoadLevel builds the saved level; AddScore(0) then
        // shows the loaded score.
        LoadPlayerData();

        LoadLevel(p_currentLevel);
        Debug.Log("Score: "+p_Score.ToString());
        AddScore(0);

        _pedalLeft = GetComponent<PedalLeft>();
        _pedalRight = GetComponent<PedalRight>();
    }

    void Update()
    {
        if (!pause) 
        {
            frame ++;
            SoundUpd();
            PlayerController();
            CheckGameRules(p_currentLevel);
        }
    }

    void SoundUpd()
    {
        // Pitch follows the motor every second frame: a motor value of -0.5 gives 0.8 + 0.5 = 1.3.
        if (frame % 2 == 0)
        {
            _snd.pitch = 0.8f + Mathf.Abs(car.motor);
        }
    }

    public void AddScore(int score)
    {
        // The total stays in memory until SavePlayerData runs.
        p_Score += score;
        if (txtScore != null)
        {
            txtScore.text = p_Score.ToString();
        }
    }
    private void CheckGameRules(int id){
        if (frame % 30 == 0)
        {
        }
    }
	public int GetLevel()
	{
		return p_currentLevel;
	}

    void PlayerController()
    {
        PlayerMove();
    }
    //Перемещение машины
    void PlayerMove()
    {
        // Only a held pedal counts as pressed; any other state gives 0.
        if (_pedalRight.buttonState == PedalRight.ButtonState.Stay)
        {
            m_rpedal = 1;
        }
        else
        {
            m_rpedal = 0;
        }

        if (_pedalLeft.buttonState == PedalLeft.ButtonState.Stay)
        {
            m_lpedal = 1;
        }
        else
        {
            m_lpedal = 0;
        }
    }

    void LoadLevel(int id){
        // Level numbers start at 1 and array indices at 0; a number outside the array builds
        // nothing and leaves gCarDist off.
        id--;
        if (id >= 0 && level.Length > id)
        {
            GameObject obj = (GameObject)GameObject.Instantiate(level[id] , Vector3.zero, Quaternion.Euler(Vector3.zero));
            // Index 6 and above (level 7 on) gets a dark sky, dense fog, dim light and headlights;
            // index 5 uses fog of 0.004, lighter than the 0.01 of earlier levels.
            if (id > 5)
            {
                RenderSettings.skybox = darksky;
                RenderSettings.fogDensity = 0.013f;
                RenderSettings.fogColor = new Color(0.019607844f,0.019607844f,0.019607844f,1f);
                RenderSettings.ambientLight = new Color(0.28627452f,0.28627452f,0.28627452f,1);


                projector.SetActive(true);
                Clouds.color = new Color(0.18039216f,0.2627451f,0.27058825f,1f);
                txtScore.color = new Color(1f,1f,1f,1f);

                dirlight.intensity = 0.03f;
                dirlight.color = new Color(0f,0f,0f,1f);

                fara.SetActive(true);
                faraf.SetActive(true);
            }
            else
            {
                txtScore.color = new Color(0f,0f,0f,1f);
                RenderSettings.skybox = lightsky;
                if (id == 5)
                {
                    RenderSettings.fogDensity = 0.004f;
                }else{
                    RenderSettings.fogDensity = 0.01f;
                }
                
                RenderSettings.fogColor = new Color(0.7490196f, 0.8784314f, 0.9764706f,1f);

                projector.SetActive(false);
                Clouds.color = new Color(0.7137255f,0.7137255f,0.7137255f,1f);
                fara.SetActive(false);
                faraf.SetActive(false);

                dirlight.intensity = 1;
                dirlight.color = new Color(1, 1, 1, 1);
                RenderSettings.ambientLight = new Color(0.2f,0.2f,0.2f,1);
            }
            // SetDist runs only once the level object exists, so its name lookups search a scene
            // that contains it.
            if (obj != null)
            {
                cdist.SetDist();
            }
        }
    }
    /// <summary>
    /// Pausing sets the global time scale, so it is cleared before any scene change; the cloud tint
    /// is reset so the night colour does not carry into the menus.
    /// </summary>
    public void LoadMenu()
    {
        SetPause (false);
        Clouds.color = new Color(0.7137255f,0.7137255f,0.7137255f,1f);
        Application.LoadLevel(0);
    }
    public void LoadLevelsMenu()
    {
        SetPause (false);
        Clouds.color = new Color(0.7137255f,0.7137255f,0.7137255f,1f);
        Application.LoadLevel(1);
    }
    /// <summary>
    /// Scene 2 is the level scene, which reads the current level from PlayerPrefs again.
    /// </summary>
    public void ReloadLevel()
    {
        SetPause (false);
        Application.LoadLevel(2);
    }

    public void Win(){
        if (!endlevel){
            endlevel = true;
            Debug.Log ("Finished level:");
            // Progress only rises, so winning an earlier level again leaves the unlocked levels as
            // they were.
            if (p_currentLevel > p_endedLevel) {
                p_endedLevel = p_currentLevel;
            }
            Debug.Log (p_currentLevel);
            // The stars are written if this level has no record yet or a lower one.
            SetLevelStar(p_levelStars);
            SavePlayerData();
            screenWin.SetActive(true);
            screenPause.SetActive(false);
            SetPause (true);
        }
    }

    public void Lose(){
        if (!endlevel) {
            endlevel = true;
            Debug.Log ("losed level:");
            Debug.Log (p_currentLevel);
            // A loss saves the score but changes no level progress.
            SavePlayerData();
            screenWin.SetActive(false);
            screenPause.SetActive(false);
            screenLose.SetActive(true);
            SetPause (true);
        }
    }

    public void SetPause(bool state){
        pause = state;
        // A time scale of 0 also stops Transmission and WheelControl updates, which check it; the
        // engine sound is muted while paused.
        if (pause) {
			SavePlayerData();
			Time.timeScale=0;
			_snd.volume = 0;
        } else {
			Time.timeScale=1;
			_snd.volume = 0.7f;
        }
    }

    public bool isPaused(){
        return pause;
    }

    /// <summary>
    /// Reads the best star count under lvl plus the level number, e.g. lvl3, or 0 when the key is
    /// absent.
    /// </summary>
    int GetLevelStar(){
        int result = 0;
        string key = "lvl" + p_currentLevel.ToString ();
        if (PlayerPrefs.HasKey (key)) {
            result = PlayerPrefs.GetInt (key);
        }
        return result;
    }

    void SetLevelStar(int stars){
        if (GetLevelStar () < stars) {
            PlayerPrefs.SetInt ("lvl" + p_currentLevel.ToString (), stars);
        }
    }

    void LoadPlayerData()
    {
        // Missing keys keep the field defaults, so a first run starts at level 1 with no score.
        if (PlayerPrefs.HasKey ("pclevel")) {
            p_currentLevel = PlayerPrefs.GetInt ("pclevel");
        }
        if (PlayerPrefs.HasKey ("pelevel")) {
            p_endedLevel = PlayerPrefs.GetInt ("pelevel");
        }
        if (PlayerPrefs.HasKey ("pscore")) {
            p_Score = PlayerPrefs.GetInt ("pscore");
        }
        if (PlayerPrefs.HasKey ("pmoney")) {
            p_Money = PlayerPrefs.GetInt ("pmoney");
        }
    }

    void SavePlayerData()
    {
        // gLevels reads the same four keys, and gMenuBuy reads and writes pscore.
        PlayerPrefs.SetInt ("pclevel",p_currentLevel);
        PlayerPrefs.SetInt ("pelevel",p_endedLevel);
        PlayerPrefs.SetInt ("pscore", p_Score);
        PlayerPrefs.SetInt ("pmoney", p_Money);
        PlayerPrefs.Save ();
    }
}
