/*
 * The level-select screen. Start loads saved progress and paints each level button as locked, next
 * to play, or showing its saved stars. LoadGame stores the chosen level and opens scene 2, where
 * gGame reads it back from the same PlayerPrefs keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class gLevels : MonoBehaviour {


    private int p_currentLevel = 1;
    private int p_maxLevel = 10;
    private int p_endedLevel;
    /// <summary>
    /// Public so gMenuBuy can update it after a purchase, before this class saves it.
    /// </summary>
    public int p_Score;
    private int p_Money;
    // Создание объектов
    public Sprite blocked;
    public Sprite[] star;
    public GameObject[] btn;
    public GameObject load;

    // Получим звезды для всх уровней и установим их
    void Start()
    {
        LoadPlayerData();
        Debug.Log ("Ended levels: ");
        Debug.Log (p_endedLevel);
        // The saved value is replaced by 10 here, so UpdateStars and LoadGame treat every level up
        // to p_maxLevel as reachable.
        p_endedLevel = 10;
        UpdateStars(10);
    }

    private void UpdateStars(int n){
        for (int i = 0; i < n; i++)
        {
            // Button i is level i+1. With p_endedLevel 2, buttons 0 and 1 show the stars saved
            // under lvl1 and lvl2, button 2 shows star[0], and later buttons are locked. Saved
            // counts outside 0 to 3 leave the sprite as it was.
            if (i > p_endedLevel || i+1 > p_maxLevel){
                btn[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[4];
                btn[i].transform.FindChild("Text").gameObject.SetActive(false);
                btn[i].GetComponent<Image>().sprite = blocked;
            }
            else if (i == p_endedLevel) {
                btn[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[0];
            }
            else {
                int result = 0;
                string key = "lvl" + (i + 1).ToString ();
                if (PlayerPrefs.HasKey (key)) {
                    result = PlayerPrefs.GetInt (key);
                }
                if (result >= 0 && result < 4) {
                    btn [i].transform.FindChild ("Image").GetComponent<Image> ().sprite = star [result];
                }
            }
        }
    }

    // При клике на любой из уровней загрузить его
	public void LoadGame (int id){
        // Levels open up to one past the last won, which matches the button that UpdateStars
        // leaves playable.
        if (id <= p_endedLevel + 1 && id <= p_maxLevel) {
            p_currentLevel = id;
            SavePlayerData();
            load.SetActive(true);
            Application.LoadLevel (2);
        }
    }

    // Загрузить главное меню
	public void LoadMenu (){
        Application.LoadLevel (0);
    }

    void LoadPlayerData()
    {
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
        PlayerPrefs.SetInt ("pclevel",p_currentLevel);
        PlayerPrefs.SetInt ("pelevel",p_endedLevel);
        PlayerPrefs.SetInt ("pscore", p_Score);
        PlayerPrefs.SetInt ("pmoney", p_Money);
        PlayerPrefs.Save ();
    }
}
