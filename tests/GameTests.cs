/*
 * Drives the whole program through redirected console input and checks the status lines it prints,
 * one per input line, sometimes reading Program's static fields afterward. The constructor clears
 * the saved prefs file and the network flag, so each test starts alike. GameObject.scene is reset
 * by Main's own level load. Run feeds the lines, calls Main and returns only lines containing ",
 * ", so an input line's index is also its status line's index.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	public GameTests()
	{
		File.Delete("PlayerPrefs.txt");
		Network.isClient = false;
	}

	static string[] Run(params string[] lines)
	{
		var output = new StringWriter();
		// The trailing newline lets the last line be read; the next ReadLine then returns null and
		// Main ends.
		Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
		Console.SetOut(output);
		Program.Main();
		return output.ToString().Split('\n').Where(line => line.Contains(", ")).ToArray();
	}

	[Fact]
	public void MenuShowsSavedStats()
	{
		PlayerPrefs.SetInt("Zombies Killed", 4);
		PlayerPrefs.SetInt("Max Days Survived", 7);
		Assert.Equal("ZOMBIES KILLED: 4, MAX. DAYS SURVIVED: 7", Run("")[0]);
	}

	[Fact]
	public void TapLoadsTheGame()
	{
		Assert.StartsWith("on foot", Run("tap")[0]);
	}

	[Fact]
	public void SpawnsAZombieAFrameNearOnePointUpTo75()
	{
		// Five frames are expected to give five zombies; the next hundred frames are expected to
		// stop at 75.
		var lines = Run("tap", "*5", "*100");
		Assert.Contains("zombies 5,", lines[1]);
		Assert.Contains("zombies 75,", lines[2]);
		Assert.All(Program.spawn.enemies.children, zombie => Assert.Contains(Program.spawn.points, point =>
			(zombie.position.x - point.position.x, zombie.position.y - point.position.y, zombie.position.z - point.position.z) is (>= 1 and <= 10, >= 1 and <= 3, >= 1 and <= 10)));
	}

	[Fact]
	public void Drives()
	{
		var lines = Run("tap", "door", "E", "W", "S A", "D Space");
		Assert.Contains("torque 500, steer 0, brake 0, engine on 1.15,", lines[3]);
		Assert.Contains("torque -500, steer -10, brake 0, engine on 1,", lines[4]);
		Assert.Contains("torque 0, steer 10, brake 30, engine off 1,", lines[5]);
	}

	[Fact]
	public void SetsUpCarPhysics()
	{
		Run("tap", "door", "E");
		var body = Program.car.rigidbody;
		Assert.Equal(new Vector3(0, -1, 0), body.centerOfMass);
		body.velocity = new Vector3(0, 0, 100);
		Program.Send("FixedUpdate");
		// One FixedUpdate is expected to cut a forward speed of 100 to 80.
		Assert.Equal(80, body.velocity.z, 3);
	}

	[Fact]
	public void NetworkClientLosesEveryRigidbody()
	{
		Run("tap", "door", "E");
		Program.spawn.gameObject.AddComponent<Rigidbody>();
		Network.isClient = true;
		Program.car.gameObject.SendMessage("Awake");
		Assert.All(GameObject.scene, go => Assert.Null(go.rigidbody));
	}

	[Fact]
	public void GetsInAndOutAtTheDoor()
	{
		// The empty lines release E, so each following E is a fresh key-down; the first E, before
		// "door", finds no player near.
		var lines = Run("tap", "E", "door", "E", "", "E", "", "E", "door", "E");
		Assert.StartsWith("on foot", lines[1]);
		Assert.StartsWith("in car", lines[3]);
		Assert.StartsWith("on foot, torque 0, steer 0, brake 20,", lines[5]);
		Assert.StartsWith("on foot", lines[7]);
		Assert.StartsWith("in car", lines[9]);
	}

	[Fact]
	public void RunsOverZombiesOnly()
	{
		Assert.EndsWith("zombies 5, 2000-01-01 00.0h, ground 0.000, kills 1", Run("tap", "*3", "door", "E", "hit")[4]);
		Program.car.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = Program.spawn.gameObject });
		Assert.Contains(Program.spawn.gameObject, GameObject.scene);
	}

	[Fact]
	public void RaisesAndLowersTheGroundUnderTheMouse()
	{
		// The mouse stays at 100 300 for the later lines, so X and Z both work on heightmap column
		// 102, row 307.
		var lines = Run("tap", "mouse 100 300", "X *3", "Z");
		Assert.Contains("ground 0.003,", lines[2]);
		Assert.Contains("ground 0.002,", lines[3]);
	}

	[Fact]
	public void DayClockMovesOnOneDayADay()
	{
		// 3100 frames at the stub's 0.02 s step are 62 s, just past the one-minute day set in Lay.
		Assert.Contains("2000-01-02", Run("tap", "*3100")[1]);
	}

	[Fact]
	public void DayClockRollsOverMonthsYearsAndMoonPhase()
	{
		Run("tap");
		var (time, cycle) = (Program.sky.GetComponent<TOD_Time>(), Program.sky.Cycle);
		Assert.Equal("29 2 2024", NextDay(28, 2, 2024));
		Assert.Equal("1 1 2025", NextDay(31, 12, 2024));
		time.ProgressDate = false;
		Assert.Equal("32 12 2024", NextDay(31, 12, 2024));
		time.ProgressMoonPhase = false;
		cycle.MoonPhase = 1;
		Program.Send("Update");
		Assert.Equal(1, cycle.MoonPhase);
		time.ProgressMoonPhase = true;
		Program.Send("Update");
		Assert.InRange(cycle.MoonPhase, -1, -0.99f);
	}

	static string NextDay(int day, int month, int year)
	{
		var cycle = Program.sky.Cycle;
		(cycle.Day, cycle.Month, cycle.Year, cycle.Hour) = (day, month, year, 24);
		// Hour 24, set above, is expected to make this Update roll the date over.
		Program.Send("Update");
		return $"{cycle.Day} {cycle.Month} {cycle.Year}";
	}

	[Fact]
	public void QuittingKeepsTheBestDay()
	{
		Run("tap", "*3100");
		Assert.EndsWith("SURVIVED: 2", Run("")[0]);
		PlayerPrefs.SetInt("Max Days Survived", 9);
		Run("tap");
		Assert.EndsWith("SURVIVED: 9", Run("")[0]);
	}
}
