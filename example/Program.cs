// Plays one session as a player would: clicks are the public methods that the scenes' buttons
// call, touches are fed to Input at the pedals' rects, and the engine's frames run in between.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        // The device's prefs from an earlier session: a score to spend and one star on level 1.
        PlayerPrefs.SetInt("pscore", 250);
        PlayerPrefs.SetInt("lvl1", 1);
        Engine.Frame();
        Say("scene " + Application.loadedLevel + ": main menu; Play");
        Find<gMenu>("Camera").LoadLevels();
        Engine.Frame();

        gLevels levels = Find<gLevels>("Camera");
        Say("scene " + Application.loadedLevel + ": levels menu; stars of levels 1 to 10: " + Stars(levels));
        gMenuBuy store = Find<gMenuBuy>("Store");
        store.Show();
        Say("store: " + Store(store));
        store.Buy(1);
        Say("bought upgrade 1: " + Store(store));
        store.Hide();
        levels.LoadGame(1);
        Say("chose level 1, saved current level " + PlayerPrefs.GetInt("pclevel"));
        Engine.Frame();

        gGame game = Find<gGame>("Camera");
        Transform car = GameObject.Find("Car").transform;
        Say("scene " + Application.loadedLevel + ": level " + game.GetLevel() + " from " + GameObject.Find("p_start").transform.position.z
            + " to " + GameObject.Find("p_end").transform.position.z + ", score " + Label());
        // The right pedal's centre, in the touch's bottom-up space.
        Rect pedal = game.GetComponent<PedalRight>().ControlRect;
        Vector2 at = new Vector2(pedal.center.x, Scenes.Height - pedal.center.y);
        TouchPhase phase = TouchPhase.Began;
        for (int frame = 1; !game.isPaused(); frame++)
        {
            Input.touches = new[] { new Touch { fingerId = 1, phase = phase, position = at } };
            phase = TouchPhase.Stationary;
            Engine.Frame();
            gCoin coin = GameObject.Find("Coin")?.GetComponent<gCoin>();
            if (coin != null && car.position.z >= coin.transform.position.z)
            {
                coin.gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
                Say("the car reached the coin: SoundCoin playing " + GameObject.Find("SoundCoin").GetComponent<AudioSource>().isPlaying
                    + ", effect at y " + GameObject.Find("CoinAdder").transform.position.y + ", score " + Label());
            }
            if (frame % 10 == 0 || game.isPaused())
                Say("frame " + frame + ": right pedal " + game.m_rpedal + ", motor " + game.car.motor + ", pitch "
                    + game.GetComponent<AudioSource>().pitch + ", car z " + car.position.z.ToString("0.00")
                    + ", marker x " + GameObject.Find("Marker").GetComponent<RectTransform>().anchoredPosition3D.x.ToString("0.0"));
        }
        Input.touches = new[] { new Touch { fingerId = 1, phase = TouchPhase.Ended, position = at } };
        Engine.Frame();
        Input.touches = new Touch[0];
        string[] screens = { "ScreenGame", "ScreenPause", "ScreenWin", "ScreenLose" };
        Say("showing " + string.Join(", ", screens.Where(s => GameObject.Find(s) != null)) + "; time scale " + Time.timeScale
            + "; saved pclevel " + PlayerPrefs.GetInt("pclevel") + ", pelevel " + PlayerPrefs.GetInt("pelevel") + ", pscore " + PlayerPrefs.GetInt("pscore"));

        game.LoadLevelsMenu();
        Engine.Frame();
        Say("scene " + Application.loadedLevel + ": levels menu; stars: " + Stars(Find<gLevels>("Camera")) + "; Back");
        Find<gLevels>("Camera").LoadMenu();
        Engine.Frame();
        Say("scene " + Application.loadedLevel + ": main menu; Quit");
        Find<gMenu>("Camera").AppQuit();
        Say("quit: " + Engine.quit);
    }

    static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    static void Say(string line)
    {
        Console.WriteLine("> " + line);
    }

    static string Label()
    {
        return GameObject.Find("Score").GetComponent<Text>().text;
    }

    // Each button's star sprite by its index in gLevels.star (4 is the locked one).
    static string Stars(gLevels levels)
    {
        return string.Join(" ", levels.btn.Select(b => Array.IndexOf(levels.star, b.transform.FindChild("Image").GetComponent<Image>().sprite)));
    }

    static string Store(gMenuBuy store)
    {
        return string.Join(" | ", new[] { store.inf1, store.inf2, store.inf3, store.inf4 }.Select(t => t.text.Replace("\n", " ")))
            + " | score " + store.score.text + " | upgrade 1 " + (store.btn[0].color.r < 1 ? "greyed" : "payable");
    }
}
