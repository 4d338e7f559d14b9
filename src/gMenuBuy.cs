/*
 * An upgrade store with four upgrades, each at a level from 1 to 10, saved under up1 to up4 and
 * bought with the points saved as pscore. Show reloads these values and brings the panel on
 * screen. Redraw refreshes the labels and dims buttons the player cannot afford. Buy spends
 * points, saves, and passes the new total to the gLevels or gGame component on Camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class gMenuBuy : MonoBehaviour {
    
    public RectTransform store;
    public Image[] btn;

    public Text inf1, inf2, inf3, inf4;
    /// <summary>
    /// Costs by level: buying from level n costs UP[n-1]. Buy reads an entry even at level 10, so
    /// ten entries are needed.
    /// </summary>
    public int[] UP;
    /// <summary>
    /// Upgrade levels, 1 until a saved value loads.
    /// </summary>
    public int c1 = 1, c2 = 1, c3 = 1, c4 = 1;
    public Text score;
    private int p_score;
    void Start()
    {
        // The panel starts hidden; the saved levels and points load before the first Redraw.
        Hide();
        if (PlayerPrefs.HasKey("up1"))
            c1 = PlayerPrefs.GetInt("up1");
        if (PlayerPrefs.HasKey("up2"))
            c2 = PlayerPrefs.GetInt("up2");
        if (PlayerPrefs.HasKey("up3"))
            c3 = PlayerPrefs.GetInt("up3");
        if (PlayerPrefs.HasKey("up4"))
            c4 = PlayerPrefs.GetInt("up4");
        if (PlayerPrefs.HasKey("pscore"))
            p_score = PlayerPrefs.GetInt("pscore");
        Redraw();
    }
    public void Clear(){
        PlayerPrefs.SetInt("pscore", 0);
        PlayerPrefs.SetInt("up1", 1);
        PlayerPrefs.SetInt("up2", 1);
        PlayerPrefs.SetInt("up3", 1);
        PlayerPrefs.SetInt("up4", 1);
        PlayerPrefs.Save();
        // The store's own copies are reset too, or the next Buy would write them back.
        c1 = c2 = c3 = c4 = 1;
        p_score = 0;
        Redraw();
    }

    public void Redraw()
    {
        if (inf1 != null)
        {
            if (c1 < 10)
            {
                // Example: c1 at 3 with UP[2] 500 and 400 points shows LEVEL 3/10 and COST 500,
                // with the button greyed.
                int cost = UP[c1 - 1];
                inf1.text = "LEVEL " + c1.ToString() + "/10" + "\nCOST " + cost.ToString();
                if (cost > p_score)
                {
                    btn[0].color = new Color(0.3f, 0.3f, 0.3f, 1f);
                }
                else
                {
                    btn[0].color = new Color(1, 1, 1, 1);
                }
            }
            else
            {
                // At the cap this method leaves the button colour alone; Buy greys it.
                inf1.text = "LEVEL 10/10" + "\nMAX LEVEL";
            }
        }
        if (inf2 != null)
        {
            if (c2 < 10)
            {
                int cost = UP[c2 - 1];
                inf2.text = "LEVEL " + c2.ToString() + "/10" + "\nCOST " + cost.ToString();
                if (cost > p_score)
                {
                    btn[1].color = new Color(0.3f, 0.3f, 0.3f, 1f);
                }
                else
                {
                    btn[1].color = new Color(1, 1, 1, 1);
                }
            }
            else
            {
                inf2.text = "LEVEL 10/10" + "\nMAX LEVEL";
            }
        }
        if (inf3 != null)
        {
            if (c3 < 10)
            {
                int cost = UP[c3 - 1];
                inf3.text = "LEVEL " + c3.ToString() + "/10" + "\nCOST " + cost.ToString();
                if (cost > p_score)
                {
                    btn[2].color = new Color(0.3f, 0.3f, 0.3f, 1f);
                }
                else
                {
                    btn[2].color = new Color(1, 1, 1, 1);
                }
            }
            else
            {
                inf3.text = "LEVEL 10/10" + "\nMAX LEVEL";
            }
        }
        if (inf4 != null) 
        {
            if (c4 < 10)
            {
                int cost = UP[c4 - 1];
                inf4.text = "LEVEL " + c4.ToString() + "/10" + "\nCOST " + cost.ToString();
                if (cost > p_score)
                {
                    btn[3].color = new Color(0.3f, 0.3f, 0.3f, 1f);
                }
                else
                {
                    btn[3].color = new Color(1, 1, 1, 1);
                }
            }
            else
            {
                inf4.text = "LEVEL 10/10" + "\nMAX LEVEL";
            }
        }
        score.text = p_score.ToString () ;
    }
    public void Buy(int upId){
        // An upId outside 1 to 4 leaves currentLevel at 1.
        int currentLevel = 1;
        if (upId == 1)
            currentLevel = c1;
        if (upId == 2)
            currentLevel = c2;
        if (upId == 3)
            currentLevel = c3;
        if (upId == 4)
            currentLevel = c4;

        int cost = UP[currentLevel-1];
        // Example: c2 at 4, UP[3] 300 and 1000 points leave 700 points and c2 at 5, saved as up2 =
        // 5.
        if (cost <= p_score && currentLevel < 10) {
            p_score -= cost;
            currentLevel ++;
            PlayerPrefs.SetInt ("up"+upId.ToString(), currentLevel);
            PlayerPrefs.SetInt ("pscore", p_score);
            // Below scene 2 the Camera's gLevels is updated, otherwise its gGame; both save their
            // own p_Score, which would otherwise restore the spent points.
            if (Application.loadedLevel < 2)
            {
                GameObject.Find("Camera").GetComponent<gLevels>().p_Score = p_score;
            }
            else
            {
                GameObject.Find("Camera").GetComponent<gGame>().p_Score = p_score;
            }
            PlayerPrefs.Save ();
            Debug.Log ("Buy: level " + currentLevel.ToString ());
            Debug.Log ("up: " + upId.ToString ());
            Debug.Log ("cost: " + cost.ToString ());
            if (upId == 1)
                c1 = currentLevel;
            if (upId == 2)
                c2 = currentLevel;
            if (upId == 3)
                c3 = currentLevel;
            if (upId == 4)
                c4 = currentLevel;
        }
        // Reaching level 10 greys the button for good, as Redraw no longer sets its colour.
        if (currentLevel == 10) {
            btn [upId - 1].color = new Color (0.3f, 0.3f, 0.3f, 1f);
        }
        Redraw ();
    }
    public void AddScore(int score){
        // Changes only the shown total; nothing is saved until a purchase.
        p_score += score;
        Redraw();
    }
    public void Show()
    {
        // Values are read again on each Show, since a played level may have changed pscore.
        if (PlayerPrefs.HasKey("up1"))
            c1 = PlayerPrefs.GetInt("up1");
        if (PlayerPrefs.HasKey("up2"))
            c2 = PlayerPrefs.GetInt("up2");
        if (PlayerPrefs.HasKey("up3"))
            c3 = PlayerPrefs.GetInt("up3");
        if (PlayerPrefs.HasKey("up4"))
            c4 = PlayerPrefs.GetInt("up4");
        if (PlayerPrefs.HasKey("pscore"))
            p_score = PlayerPrefs.GetInt("pscore");
        Redraw();
        store.anchoredPosition3D = new Vector3(0, 0, 0);
    }
    public void Hide()
    {
        // The panel is moved far off screen rather than disabled.
        store.anchoredPosition3D = new Vector3(5000, 0, 0);
    }
}
