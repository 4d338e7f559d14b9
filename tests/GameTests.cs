/*
 * Tests the game's three scenes (menu 0, levels menu 1, play 2) on top of EngineTest, which gives
 * each test a reset engine that starts in scene 0. A test writes PlayerPrefs keys first, then
 * loads a scene with Application.LoadLevel, then runs one Frame before it looks up components by
 * object name. Play is driven by the touches passed to each Frame. Results are read back from
 * transforms, prefs, Time.timeScale, text and audio.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.TouchPhase;

public class GameTests : EngineTest
{
	/// <summary>
	/// The level reaches scene 2 only through the "pclevel" pref, so the pref must be written
	/// before LoadLevel. One Frame runs before the Camera's gGame is fetched.
	/// </summary>
	static gGame StartLevel(int level)
	{
		PlayerPrefs.SetInt("pclevel", level);
		Application.LoadLevel(2);
		Frame();
		return Find<gGame>("Camera");
	}

	static bool Shows(string screen)
	{
		return GameObject.Find(screen) != null;
	}

	/// <summary>
	/// The tests expect 20 at the start of level 1, 400 with the car at z 15, and 0 when the level
	/// has no prefab.
	/// </summary>
	static float MarkerX()
	{
		return Find<RectTransform>("Marker").anchoredPosition3D.x;
	}

	/// <summary>
	/// Reads the sprite of a level button's "Image" child, so it can be compared by reference with
	/// an entry of levels.star.
	/// </summary>
	static Sprite StarOf(gLevels levels, int button)
	{
		return levels.btn[button].transform.FindChild("Image").GetComponent<Image>().sprite;
	}

	[Fact]
	public void MenuPlayLoadsTheLevelsMenuAndQuitQuits()
	{
		gMenu menu = Find<gMenu>("Camera");
		menu.LoadLevels();
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Find<gLevels>("Camera"));
		menu.AppQuit();
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelsShowSavedStarsAndLoadTheChosenLevel()
	{
		PlayerPrefs.SetInt("lvl2", 3);
		Application.LoadLevel(1);
		Frame();
		gLevels levels = Find<gLevels>("Camera");
		// Level 1 has no "lvl1" key and shows star[0]; "lvl2" holds 3 and button 1 shows star[3],
		// so button index is level minus one.
		Assert.Same(levels.star[0], StarOf(levels, 0));
		Assert.Same(levels.star[3], StarOf(levels, 1));
		levels.LoadGame(2);
		Assert.Equal(2, PlayerPrefs.GetInt("pclevel"));
		Assert.True(levels.load.activeSelf);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void LevelsIgnoreALevelBeyondReachAndGoBackToTheMenu()
	{
		Application.LoadLevel(1);
		Frame();
		gLevels levels = Find<gLevels>("Camera");
		// Asking for level 11 here changes nothing: the scene stays 1 and no "pclevel" key is
		// written.
		levels.LoadGame(11);
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(PlayerPrefs.HasKey("pclevel"));
		levels.LoadMenu();
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// The score must be saved before scene 1 loads. Show puts the store panel at x 0, and Hide
	/// moves it to x 5000.
	/// </summary>
	static gMenuBuy OpenStore(int score)
	{
		PlayerPrefs.SetInt("pscore", score);
		Application.LoadLevel(1);
		Frame();
		gMenuBuy store = Find<gMenuBuy>("Store");
		store.Show();
		return store;
	}

	[Fact]
	public void StoreBuyPaysRaisesAndSaves()
	{
		gMenuBuy store = OpenStore(250);
		Assert.Equal("LEVEL 1/10\nCOST 100", store.inf1.text);
		Assert.Equal("250", store.score.text);
		// Buying upgrade 1 at level 1 costs 100: 250 - 100 leaves 150, which is saved in "pscore"
		// and also shown in the levels menu's p_Score. The next level's cost is 200.
		store.Buy(1);
		Assert.Equal("LEVEL 2/10\nCOST 200", store.inf1.text);
		Assert.Equal(new Color(0.3f, 0.3f, 0.3f, 1f), store.btn[0].color);
		Assert.Equal(2, PlayerPrefs.GetInt("up1"));
		Assert.Equal(150, PlayerPrefs.GetInt("pscore"));
		Assert.Equal(150, Find<gLevels>("Camera").p_Score);
	}

	[Fact]
	public void StoreBuysNothingTooDearOrAtMaxLevel()
	{
		PlayerPrefs.SetInt("up3", 10);
		gMenuBuy store = OpenStore(50);
		// With 50 points the 100 cost can't be paid, so the text stays unchanged.
		store.Buy(1);
		Assert.Equal("LEVEL 1/10\nCOST 100", store.inf1.text);
		store.AddScore(5000);
		Assert.Equal("5050", store.score.text);
		// Upgrade 3 is already at 10/10, so even with 5050 points the buy takes nothing and leaves
		// "up3" at 10.
		store.Buy(3);
		Assert.Equal("LEVEL 10/10\nMAX LEVEL", store.inf3.text);
		Assert.Equal("5050", store.score.text);
		Assert.Equal(10, PlayerPrefs.GetInt("up3"));
	}

	[Fact]
	public void StoreHidesAndClears()
	{
		gMenuBuy store = OpenStore(50);
		Assert.Equal(0, store.store.anchoredPosition3D.x);
		store.Hide();
		Assert.Equal(5000, store.store.anchoredPosition3D.x);
		PlayerPrefs.SetInt("up2", 4);
		// Clear resets the "up" keys to 1 and the score to 0.
		store.Clear();
		Assert.Equal(1, PlayerPrefs.GetInt("up2"));
		Assert.Equal(0, PlayerPrefs.GetInt("pscore"));
	}

	[Fact]
	public void DayLevelStartsInDaylightWithTheSavedScore()
	{
		PlayerPrefs.SetInt("pscore", 70);
		gGame game = StartLevel(1);
		Assert.Equal("70", game.txtScore.text);
		Assert.Equal(new Color(0, 0, 0, 1), game.txtScore.color);
		Assert.Same(game.lightsky, RenderSettings.skybox);
		Assert.Equal(1, game.dirlight.intensity);
		Assert.False(Shows("Fara") || Shows("Projector"));
		Assert.NotNull(GameObject.Find("p_end"));
		for (int i = 0; i < 7; i++)
			Frame();
		Assert.Equal(20, MarkerX());
	}

	[Fact]
	public void NightLevelStartsWithHeadlights()
	{
		// Level 7 uses the dark sky, fog density 0.013, white score text and the headlight
		// objects. Level 1 uses none of these.
		gGame game = StartLevel(7);
		Assert.Same(game.darksky, RenderSettings.skybox);
		Assert.Equal(0.013f, RenderSettings.fogDensity);
		Assert.Equal(new Color(1, 1, 1, 1), game.txtScore.color);
		Assert.True(Shows("Fara") && Shows("faraf") && Shows("Projector"));
	}

	[Fact]
	public void LevelWithNoPrefabLoadsNothing()
	{
		// Level 11 has no prefab, so no "p_start" exists and the marker stays at 0.
		StartLevel(11);
		for (int i = 0; i < 7; i++)
			Frame();
		Assert.Null(GameObject.Find("p_start"));
		Assert.Equal(0, MarkerX());
	}

	[Fact]
	public void PedalsDriveTheCarAlongZ()
	{
		gGame game = StartLevel(1);
		Transform car = GameObject.Find("Car").transform;
		Frame();
		Assert.Equal(0, game.car.motor);
		Assert.Equal(0.8f, game.GetComponent<AudioSource>().pitch);
		// x 700 on the 800-wide screen is the right pedal. A Began touch followed by five
		// Stationary frames brings the motor and the pedal to 1 and raises the engine pitch from
		// 0.8 to 1.8.
		Touch right = At(Stationary, 700, 400);
		Frame(At(Began, 700, 400));
		for (int i = 0; i < 5; i++)
			Frame(right);
		Assert.Equal(1, game.m_rpedal);
		Assert.Equal(1, game.car.motor);
		Assert.Equal(1.8f, game.GetComponent<AudioSource>().pitch);
		float z = car.position.z;
		Frame(right);
		Assert.True(car.position.z > z && z > 0);
		// The camera's z tracks the car's z.
		Assert.Equal(car.position.z, GameObject.Find("Camera").transform.position.z);
		Assert.NotEqual(0, GameObject.Find("WheelBack").transform.eulerAngles.z);

		Frame(At(Ended, 700, 400));
		// A second finger at x 100 works the left pedal. After 30 frames the motor is -1 and the
		// car moves back along z.
		Frame(At(Began, 100, 400, 2));
		for (int i = 0; i < 30; i++)
			Frame(At(Stationary, 100, 400, 2));
		Assert.Equal(-1, game.car.motor);
		Assert.True(car.GetComponent<Rigidbody>().velocity.z < 0);
	}

	[Fact]
	public void MarkerFollowsTheCarAndPassingTheEndWins()
	{
		gGame game = StartLevel(1);
		Transform car = GameObject.Find("Car").transform;
		car.position = new Vector3(0, 1, 15);
		for (int i = 0; i < 7; i++)
			Frame();
		Assert.Equal(400, MarkerX());
		Assert.False(game.isPaused());
		// Putting the car at z 31 wins level 1. That records the level in "pelevel" and 3 stars in
		// "lvl1", and it stops time and mutes the audio.
		car.position = new Vector3(0, 1, 31);
		for (int i = 0; i < 7; i++)
			Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("pelevel"));
		Assert.Equal(3, PlayerPrefs.GetInt("lvl1"));
		Assert.True(Shows("ScreenWin"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, game.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void FallingOrTheHeadOnGroundLoses()
	{
		gGame game = StartLevel(1);
		// A car below y 0 loses. So does a "Ground"-tagged collider touching the Head trigger.
		GameObject.Find("Car").transform.position = new Vector3(0, -1, 0);
		for (int i = 0; i < 7; i++)
			Frame();
		Assert.True(Shows("ScreenLose") && game.isPaused());

		game = StartLevel(1);
		Collider ground = new GameObject("Ground") { tag = "Ground" }.AddComponent<Collider>();
		GameObject.Find("Head").SendMessage("OnTriggerEnter", ground);
		Assert.True(Shows("ScreenLose") && game.isPaused());
	}

	[Fact]
	public void OnlyTheFirstOfWinAndLoseCounts()
	{
		gGame game = StartLevel(1);
		// After Win, a later Lose does not show its screen.
		game.Win();
		game.Lose();
		Assert.True(Shows("ScreenWin"));
		Assert.False(Shows("ScreenLose"));
	}

	[Fact]
	public void CoinGivesItsScoreAndItsEffectRisesAndGoes()
	{
		gGame game = StartLevel(1);
		GameObject coin = GameObject.Find("Coin");
		// A collider that is not the car leaves the coin in place.
		coin.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
		Assert.NotNull(GameObject.Find("Coin"));
		// The car's collider plays SoundCoin, adds 100 points and removes the coin. It also spawns
		// CoinAdder at the coin's z, which is at y 3 after 25 frames and gone within 26 more.
		coin.SendMessage("OnTriggerEnter", GameObject.Find("Car").GetComponent<Collider>());
		Assert.True(Find<AudioSource>("SoundCoin").isPlaying);
		Assert.Equal("100", game.txtScore.text);
		Assert.Null(GameObject.Find("Coin"));
		Transform effect = GameObject.Find("CoinAdder").transform;
		Assert.Equal(coin.transform.position.z, effect.position.z);
		for (int i = 0; i < 25; i++)
			Frame();
		Assert.Equal(3, effect.position.y, 3);
		for (int i = 0; i < 26; i++)
			Frame();
		Assert.Null(GameObject.Find("CoinAdder"));
	}

	[Fact]
	public void PauseAndLeave()
	{
		gGame game = StartLevel(1);
		game.SetPause(true);
		Assert.True(game.isPaused());
		Assert.Equal(0, Time.timeScale);
		game.SetPause(false);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.7f, game.GetComponent<AudioSource>().volume);
		// Reloading from pause loads scene 2 again and sets timeScale back to 1.
		game.SetPause(true);
		game.ReloadLevel();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Frame();
		Find<gGame>("Camera").LoadLevelsMenu();
		Assert.Equal(1, Application.loadedLevel);
		StartLevel(1).LoadMenu();
		Assert.Equal(0, Application.loadedLevel);
	}
}
