// One short test a job of the game, through the example's scenes and the stand-in's frames; where a
// job rests on a rule with branches, one test walks each branch.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// xUnit runs this before each fact. Clearing the prefs and pause keeps one test's coins,
	/// scores and pause out of the next.
	/// </summary>
	public JobTests()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		AudioListener.pause = false;
	}

	/// <summary>
	/// The frame after loading runs Start on every script, so the scene is set up before the test
	/// looks at it.
	/// </summary>
	static void Load(string level)
	{
		Player.Load(level);
		Player.Frame();
	}

	static PatchesRandomizer Race()
	{
		Load("Mumbai");
		return Find("Main Camera").GetComponent<PatchesRandomizer>();
	}

	static GameObject Find(string name) => GameObject.Find(name);

	static string Shown(string name) => Find(name).guiTexture.texture.name;

	/// <summary>
	/// Copies are placed at height 1.4, within box reach of the car at 1.3.
	/// </summary>
	static GameObject Place(Object prefab, float x, float z) => (GameObject)Object.Instantiate(prefab, new Vector3(x, 1.4f, z), Quaternion.identity);

	/// <summary>
	/// Empties the fuel, drives one frame so the race notices, then waits 5.1 s of frames.
	/// </summary>
	static void EndByFuel(PatchesRandomizer road)
	{
		road.petrolbarcheck = 0;
		Scenes.Drive(1, 60);
		Scenes.Wait(5.1f);
	}

	[Fact]
	public void RaceStartsWithTheCarOnTheRoadAndTheCameraFollowing()
	{
		PatchesRandomizer road = Race();
		GameObject car = Find("Car");
		Assert.Equal(new Vector3(0, 1.3f, 0), car.transform.position);
		// 14 roads 40 apart, from -480 up to 40.
		Assert.Equal(Enumerable.Range(0, 14).Select(i => -480f + 40 * i), road.boxList.Select(b => b.transform.position.z));
		Assert.All(road.coinsList, coin => Assert.True(coin.transform.position.z > 0));
		Scenes.Drive(30, 60);
		// 30 frames at 60 units a second move the car 30 units; the camera keeps 10 units behind
		// it.
		Assert.Equal(car.transform.position.z - 10, Camera.main.transform.position.z, 3);
	}

	[Fact]
	public void RoadIsLaidAheadAndClearedBehind()
	{
		PatchesRandomizer road = Race();
		GameObject coin = Place(Resources.Load("coin"), 5, 20);
		road.coinsList.Add(coin);
		// 50 frames at 60 move the car 50 units. One road is laid ahead (max 80) and one cleared
		// behind (min -440), keeping 14.
		Scenes.Drive(50, 60);
		Assert.Equal(14, road.boxList.Count);
		Assert.Equal(-440f, road.boxList.Min(b => b.transform.position.z));
		Assert.Equal(80f, road.boxList.Max(b => b.transform.position.z));
		// The coin at x 5 never touches the car (2 * 5 = 10 is not below 2 + 1), so it went
		// because the car passed it.
		Assert.False(coin);
		// 1000 frames at 2400 units a second is 40 units a frame, one road length. The front road
		// moves 40000 further, to 40080.
		Scenes.Drive(1000, 2400);
		Assert.Equal(40080f, road.boxList.Max(b => b.transform.position.z));
	}

	[Fact]
	public void ScoreCountsFramesOfForwardMotion()
	{
		Race();
		Scenes.Drive(100, 60);
		Scenes.Drive(60, 3);
		Assert.Equal("20", Find("Score").guiText.text);
	}

	[Fact]
	public void FuelDropsEveryHundredPointsRefillsAreLaidAndEmptyEndsTheRun()
	{
		PatchesRandomizer road = Race();
		float z = Find("Car").transform.position.z;
		// One frame past 504 points drops the fuel bar from bar_6 to bar_5.
		road.score = 504;
		Scenes.Drive(1, 60);
		Assert.Equal("bar_5", Shown("Fuel"));
		road.petrolbarcheck = 3;
		Player.Frame();
		// The car moved 1 unit in the frame driven above, so the refill lies 100 units ahead of
		// it.
		Assert.Equal(("Petrol_Up(Clone)", z + 101), (road.coinsList.Last().name, road.coinsList.Last().transform.position.z));
		road.petrolbarcheck = 2;
		// With fuel at 2, the low-fuel warning must be both on and off over 78 frames.
		var warning = Enumerable.Range(0, 78).Select(_ => { Player.Frame(); return road.lowFuel.active; }).ToList();
		Assert.Equal(z + 176, road.coinsList.Last().transform.position.z);
		Assert.Contains(true, warning);
		Assert.Contains(false, warning);
		road.petrolbarcheck = 0;
		Scenes.Drive(1, 60);
		Assert.True(road.isGameOver);
		// When the run ends, the on-screen controls are gone.
		Assert.False(Find("Controls"));
	}

	[Fact]
	public void CoinPickupSoundsCountsAndRemovesTheCoin()
	{
		Race();
		// The coin at z 3 meets the car's box once the gap is under 1.5, within the 10 units
		// driven.
		GameObject coin = Place(Resources.Load("coin"), 0, 3);
		Scenes.Drive(10, 60);
		Assert.True(Find("Main Camera").audio.isPlaying);
		Assert.Equal("1", Find("Coin Count").guiText.text);
		Assert.False(coin);
	}

	[Fact]
	public void FuelAndLifePickupsRefillTheBars()
	{
		PatchesRandomizer road = Race();
		road.petrolbarcheck = road.powerUpValue = 2;
		road.lowFuel.active = road.lowPower.active = true;
		// At z 1 both pickups overlap the car on the first frame.
		GameObject fuel = Place(Resources.Load("Petrol_Up"), 0, 1), life = Place(Resources.Load("Life_Up"), 0, 1);
		Scenes.Drive(5, 60);
		Assert.Equal(("bar_6", "bar_6"), (Shown("Fuel"), Shown("Power")));
		Assert.False(road.lowFuel.active || road.lowPower.active);
		Assert.False(fuel || life);
	}

	[Fact]
	public void ObstaclesComeOnFasterAndAHitTakesLifeWithSparks()
	{
		PatchesRandomizer road = Race();
		GameObject obstacle = Place(road.obstacles[0], 0, 3.5f);
		Scenes.Wait(0.1f);
		// Over 6 frames (0.1 s) the obstacle comes 0.4 a frame, to 3.5 - 2.4 = 1.1. That is inside
		// the solid reach of 2, so it hits.
		Assert.Equal(3.5f - 6 * 0.4f, obstacle.transform.position.z, 3);
		Assert.Equal("bar_5", Shown("Power"));
		Assert.True(Find("Sparks(Clone)"));
		Scenes.Wait(0.2f);
		// The sparks are gone 0.2 s later.
		Assert.False(Find("Sparks(Clone)"));
		road.powerUpValue = 3;
		road.score = 55;
		Scenes.Drive(1, 60);
		// Passing 55 points raises the obstacle speed to 0.41. With power at 3, a Life_Up is laid.
		Assert.Equal(0.41f, road.trsnsspeed, 3);
		Assert.Equal("Life_Up(Clone)", road.coinsList.Last().name);
	}

	[Fact]
	public void GameOverClearsTheRoadAndSavesCoinsAndBestScore()
	{
		// Starting with 100 coins, picking up the two coins below should save 102.
		PlayerPrefs.SetInt("Coins", 100);
		PatchesRandomizer road = Race();
		Place(Resources.Load("coin"), 0, 3);
		Place(Resources.Load("coin"), 0, 6);
		Place(road.obstacles[0], 0, 14);
		// With one life left, the obstacle hit ends the run.
		road.powerUpValue = 1;
		Scenes.Drive(20, 60);
		Assert.True(road.isGameOver);
		Scenes.Wait(5.1f);
		Assert.False(Find("Car") || Camera.main.GetComponent("SmoothFollow") || road.lowFuel || road.lowPower);
		Assert.False(Find("Path") || Find("Coins") || Find("Obstacles") || Find("Dashboard"));
		int best = road.actualscore;
		Assert.True(best > 0);
		Assert.Equal((best + "", "102"), (Find("Best Score").guiText.text, Find("Total Coins").guiText.text));
		Assert.Equal((best, 102), (PlayerPrefs.GetInt("Best Score"), PlayerPrefs.GetInt("Coins")));
		// A second run ended at once scores less, so the saved best score must stay as it was.
		EndByFuel(Race());
		Assert.Equal((best + "", best), (Find("Best Score").guiText.text, PlayerPrefs.GetInt("Best Score")));
	}

	[Fact]
	public void BackingPastTheRearAddsRoadWarnsAndPutsTheCarBack()
	{
		PatchesRandomizer road = Race();
		GameObject car = Find("Car");
		// 30 frames sideways at 10 move the car to x 5. The car is then tipped on its side and
		// reversed 50 units.
		Scenes.Drive(30, 0, 10);
		car.transform.rotation = Quaternion.Euler(0, 0, 90);
		Scenes.Drive(50, -60);
		Assert.True(Find("Wrong Way(Clone)"));
		// Reversing to z -50 adds one road behind, at -520.
		Assert.Equal(-520f, road.boxList.Min(b => b.transform.position.z));
		Assert.Equal(5f, car.transform.position.x, 3);
		Scenes.Drive(120, -60);
		// After 120 more frames back, the car is put upright at x 0.
		Assert.Equal(0f, car.transform.position.x);
		Assert.Equal(Vector3.zero, car.transform.eulerAngles);
		Scenes.Drive(5, 60);
		// Driving forward again removes the warning.
		Assert.False(Find("Wrong Way(Clone)"));
	}

	[Fact]
	public void PauseAndHelpStopPlayUntilTheirScreenIsClosed()
	{
		PatchesRandomizer road = Race();
		GameObject car = Find("Car");
		foreach (var (button, screen) in new[] { ("Pause", "Pause_Screen(Clone)"), ("Help", "Tutorial(Clone)") })
		{
			Scenes.Click(button);
			Assert.True(road.isPause && AudioListener.pause && Find(screen));
			int score = road.score;
			Scenes.Drive(10, 60);
			// While paused, 10 frames of driving must not change the score.
			Assert.Equal(score, road.score);
			car.transform.rotation = Quaternion.Euler(0, 0, 90);
			Scenes.Click(screen);
			Assert.False(road.isPause || AudioListener.pause || Find(screen));
			// Closing the screen also puts the tipped car upright.
			Assert.Equal(Quaternion.identity, car.transform.rotation);
		}
	}

	[Fact]
	public void ResetRetryAndMenuButtons()
	{
		PatchesRandomizer road = Race();
		GameObject car = Find("Car");
		car.transform.rotation = Quaternion.Euler(0, 0, 90);
		Scenes.Click("Reset");
		Assert.Equal(Quaternion.identity, car.transform.rotation);
		EndByFuel(road);
		Scenes.Click("Retry");
		Assert.Equal("Mumbai", Application.loadedLevelName);
		Assert.Equal(new Vector3(0, 1.3f, 0), Find("Car").transform.position);
		// Retry loaded a new scene, so its PatchesRandomizer is found again.
		EndByFuel(Find("Main Camera").GetComponent<PatchesRandomizer>());
		Scenes.Click("Menu");
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SlidingSidewaysLaysSkidMarkStrips()
	{
		Race();
		Mesh marks = Find("Skidmarks").GetComponent<MeshFilter>().mesh;
		// A sideways slip of 4 lays no marks. A slip of 10 lays 10 joined sections over 10 frames.
		// The first section of a strip has no predecessor, so only 9 quads are drawn, 6 indices
		// each.
		Scenes.Drive(10, 0, 4);
		Assert.Empty(marks.triangles);
		Scenes.Drive(10, 0, 10);
		Assert.Equal(9 * 6, marks.triangles.Length);
		// A frame without slip ends the strip, so the next 10 frames start a new one and add 9
		// more quads.
		Scenes.Drive(1, 0, 0);
		Scenes.Drive(10, 0, 10);
		Assert.Equal(18 * 6, marks.triangles.Length);
	}

	[Fact]
	public void MusicPlaysOneOfTheLevelsClips()
	{
		Race();
		Game_BG music = Find("Music").GetComponent<Game_BG>();
		Assert.True(music.audio.isPlaying);
		Assert.Contains(music.audio.clip, music.bgs);
	}

	[Fact]
	public void TrackShopOpensIndiaAndSellsEachTrack()
	{
		Load("Main Menu");
		Scenes.Click("India");
		Assert.Equal("Mumbai", Application.loadedLevelName);
		// Each track is tried with one coin too few (a message shows for under a second), then
		// bought with 5 to spare. The prefs key uses the texture's first character, so "2_china"
		// gives "Location_2". Every bought track is expected to load "China".
		foreach (var (track, price, open) in new[] { ("China", 2300, "2_china"), ("UK", 22000, "3_uk"), ("France", 47100, "4_france"), ("USA", 56900, "5_usa"), ("UAE", 63000, "6_uae") })
		{
			Load("Main Menu");
			PlayerPrefs.SetInt("Coins", price - 1);
			Scenes.Click(track);
			Assert.True(Find("insufficantcoins(Clone)"));
			Scenes.Wait(1);
			Assert.False(Find("insufficantcoins(Clone)"));
			PlayerPrefs.SetInt("Coins", price + 5);
			Scenes.Click(track);
			Assert.Equal(("China", 1, 5), (Application.loadedLevelName, PlayerPrefs.GetInt("Location_" + open[0]), PlayerPrefs.GetInt("Coins")));
			Load("Main Menu");
			// Back in the menu, a bought track shows its open texture instead of the buy one.
			Assert.Equal(open, Shown(track));
			Scenes.Click(track);
			Assert.Equal("China", Application.loadedLevelName);
		}
	}

	[Fact]
	public void CarShopSellsEachCarAtItsPrice()
	{
		int[] prices = { 1200, 2300, 3300, 8600, 12800, 34900, 54800 };
		Load("Main Menu");
		for (int i = 0; i < prices.Length; i++)
		{
			string car = "Car " + (i + 2);
			PlayerPrefs.SetInt("Coins", prices[i] - 1);
			Scenes.Click(car);
			Assert.True(Find("insufficantcoins(Clone)"));
			Scenes.Wait(1);
			Assert.False(Find("insufficantcoins(Clone)"));
			PlayerPrefs.SetInt("Coins", prices[i]);
			Scenes.Click(car);
			// Paying the exact price leaves 0 coins, saves the car under "Car_" plus its number,
			// and removes its button.
			Assert.Equal((1, 0), (PlayerPrefs.GetInt("Car_" + (i + 2)), PlayerPrefs.GetInt("Coins")));
			Assert.False(Find(car));
		}
	}

	[Fact]
	public void MenuShowsCoinsLeaderboardAndClosesTheFacebookPanel()
	{
		PlayerPrefs.SetInt("Coins", 50);
		Load("Main Menu");
		Assert.Equal(("50", "50"), (Find("Coins").guiText.text, Find("Shop Coins").guiText.text));
		Scenes.Click("Leaderboard Button");
		Assert.True(Find("Leaderboard"));
		Scenes.Click("Not Now");
		Assert.False(Find("Facebook") || Find("Not Now"));
		// The menu backdrop lays clones of the first two roads at z 0 and 40.
		Assert.Equal(new[] { 0f, 40f }, new[] { "Road 1(Clone)", "Road 2(Clone)" }.Select(n => Find(n).transform.position.z));
	}
}
