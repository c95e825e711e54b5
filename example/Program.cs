// The start, playing the engine: it lays out the scenes, runs a frame a typed line, prints a status.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Scene objects live in static fields, so Status and the tests can reach them; Lay replaces
	/// them whenever a level is built.
	/// </summary>
	static menuTap menu;
	public static carControl car;
	public static spawner spawn;
	public static TOD_Sky sky;
	static Terrain ground;
	static crIn door;
	static Collider player;

	public static void Main()
	{
		// Loading level 0 first destroys anything left in the shared scene list by an earlier run,
		// so repeated calls start from the menu.
		Application.LoadLevel(0);
		Lay();
		for (string line; (line = Console.ReadLine()) != null;)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A trailing "*N" repeats the line's frames: "X *3" gives 3 frames and an empty line
			// gives 1, and the "*3" word itself matches no key or command.
			int frames = words.LastOrDefault("").StartsWith('*') ? int.Parse(words[^1][1..]) : 1;
			for (int i = 0; i < frames; i++)
				Frame(words);
			Console.WriteLine(Status());
		}
		Send("OnApplicationQuit");
	}

	public static void Send(string message)
	{
		foreach (GameObject go in GameObject.FindObjectsOfType(typeof(GameObject)))
			go.SendMessage(message);
	}

	static void Frame(string[] words)
	{
		// The same key set is given on every repeated frame, so GetKeyDown is true only in the
		// first of them.
		Input.SetKeys(Enum.GetValues<KeyCode>().Where(key => words.Contains(key.ToString())));
		int mouse = Array.IndexOf(words, "mouse");
		if (mouse >= 0)
			Input.mousePosition = new Vector3(float.Parse(words[mouse + 1]), float.Parse(words[mouse + 2]), 0);
		// The level is noted before the messages, so a level change made during this frame makes
		// Lay run after Update.
		int level = Application.loadedLevel;
		Send("FixedUpdate");
		if (level == 0 && words.Contains("tap"))
			menu.gameObject.SendMessage("OnMouseDown");
		if (level == 1 && words.Contains("door"))
			door.gameObject.SendMessage("OnTriggerEnter", player);
		// The child count check keeps children[0] from failing before any zombie has spawned.
		if (level == 1 && words.Contains("hit") && spawn.enemies.childCount > 0)
			car.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = spawn.enemies.children[0].gameObject });
		Send("Update");
		if (Application.loadedLevel != level)
			Lay();
	}

	static void Lay()
	{
		if (Application.loadedLevel == 0)
		{
			menu = new GameObject().AddComponent<menuTap>();
			menu.Scene = 1;
			menu.maxdays = new GameObject().AddComponent<TextMesh>();
			menu.zombieskilled = new GameObject().AddComponent<TextMesh>();
		}
		else
		{
			// The camera's height becomes the ray origin's y in the stub's ScreenPointToRay, so a
			// ray from any screen point hits, and mouse (x, y) maps to ground point (x, 0, y).
			Camera.main = new GameObject().AddComponent<Camera>();
			Camera.main.transform.position = new Vector3(0, 100, 0);
			ground = new GameObject().AddComponent<Terrain>();
			ground.terrainData = new TerrainData(513, new Vector3(500, 100, 500));
			ground.gameObject.AddComponent<terrain>().myTerrain = ground;
			var body = new GameObject();
			body.AddComponent<Rigidbody>();
			body.AddComponent<AudioSource>();
			car = body.AddComponent<carControl>();
			car.speed = 500;
			car.front1 = body.AddComponent<WheelCollider>();
			car.front2 = body.AddComponent<WheelCollider>();
			car.back1 = body.AddComponent<WheelCollider>();
			car.back2 = body.AddComponent<WheelCollider>();
			door = new GameObject().AddComponent<crIn>();
			door.car = car;
			car._trigger = door.transform;
			player = new GameObject().AddComponent<Collider>();
			door.player = player.gameObject;
			spawn = new GameObject().AddComponent<spawner>();
			spawn.points = new[] { new Vector3(100, 0, 100), new Vector3(400, 0, 150), new Vector3(250, 20, 400) }
				.Select(position => { var point = new GameObject().transform; point.position = position; return point; }).ToArray();
			var zombie = new GameObject { tag = "Enemy" };
			zombie.AddComponent<Zombie>();
			spawn.enemy = new[] { zombie.transform };
			spawn.enemies = new GameObject().transform;
			sky = new GameObject().AddComponent<TOD_Sky>();
			sky.gameObject.AddComponent<TOD_Time>().DayLengthInMinutes = 1;
			new GameObject().AddComponent<stats>().skyDome = sky.transform;
		}
		// Awake and Start go to every active object only after all the fields above are set.
		Send("Awake");
		Send("Start");
	}

	static string Status()
	{
		if (Application.loadedLevel == 0)
			return menu.zombieskilled.text + ", " + menu.maxdays.text;
		var (cycle, mouse, audio, data) = (sky.Cycle, Input.mousePosition, car.audio, ground.terrainData);
		// Mouse x picks a heightmap column and mouse y a row: mouse 100 300 gives column (int)(100
		// / 500 * 513) = 102 and row (int)(300 / 500 * 513) = 307.
		float height = data.GetHeights((int)(mouse.x / data.size.x * data.heightmapWidth), (int)(mouse.y / data.size.z * data.heightmapHeight), 1, 1)[0, 0];
		return $"{(car.enabled ? "in car" : "on foot")}, torque {car.back1.motorTorque}, steer {car.front1.steerAngle}, brake {car.back1.brakeTorque}, engine " +
			$"{(audio.isPlaying ? "on" : "off")} {audio.pitch}, zombies {spawn.enemies.childCount}, {cycle.Year}-{cycle.Month:00}-{cycle.Day:00} " +
			$"{cycle.Hour:00.0}h, ground {height:0.000}, kills {PlayerPrefs.GetInt("Zombies Killed")}";
	}
}
