// A plain stand-in for the Unity engine: only what the scripts and the host call; no rendering, sound or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	/// <summary>
	/// The copy is shallow, skips children and gets no Awake, unlike Unity, which clones the whole
	/// hierarchy and calls Awake on the clone.
	/// </summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		var source = original as GameObject ?? ((Component)original).gameObject;
		var clone = new GameObject { tag = source.tag };
		foreach (var component in source.components.Skip(1))
		{
			var copy = (Component)component.MemberwiseClone();
			copy.gameObject = clone;
			clone.components.Add(copy);
		}
		clone.transform.position = position;
		return original is GameObject ? clone : clone.components[source.components.IndexOf((Component)original)];
	}

	/// <summary>
	/// Removal happens at once here, while Unity destroys objects at the end of the current frame.
	/// </summary>
	public static void Destroy(Object obj)
	{
		if (obj is GameObject go)
		{
			GameObject.scene.Remove(go);
			go.transform.parent = null;
		}
		else if (obj is Component component)
			component.gameObject.components.Remove(component);
	}

	public static Object[] FindObjectsOfType(Type type) =>
		GameObject.scene.Where(go => go.activeSelf).SelectMany(go => go.components.Prepend<Object>(go)).Where(type.IsInstanceOfType).ToArray();
}

public class GameObject : Object
{
	public static List<GameObject> scene = new();
	public List<Component> components = new();
	public string tag;
	public bool activeSelf = true;
	public GameObject()
	{
		scene.Add(this);
		AddComponent<Transform>();
	}

	public Transform transform => (Transform)components[0];
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public void SetActive(bool value) => activeSelf = value;
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T AddComponent<T>() where T : Component, new()
	{
		var component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	/// <summary>
	/// A method that no behaviour has is silently skipped here, whereas Unity by default logs an
	/// error.
	/// </summary>
	public void SendMessage(string methodName, object value = null)
	{
		foreach (var behaviour in components.OfType<Behaviour>().ToArray())
		{
			var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (behaviour.enabled && method != null)
				method.Invoke(behaviour, method.GetParameters().Length > 0 ? new[] { value } : null);
		}
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Rigidbody rigidbody => gameObject.rigidbody;
	public AudioSource audio => GetComponent<AudioSource>();
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
	public static void print(object message) => Console.WriteLine(message);

	/// <summary>
	/// The whole routine runs at once, every yield included, whereas Unity resumes it a frame later
	/// at each yield return null.
	/// </summary>
	public void StartCoroutine(IEnumerator routine)
	{
		while (routine.MoveNext()) { }
	}
}

public class Transform : Component
{
	public Vector3 position;
	public List<Transform> children = new();
	Transform parentTransform;
	public int childCount => children.Count;

	public Transform parent
	{
		set
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}
	}
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

	public static Vector3 ClampMagnitude(Vector3 vector, float maxLength)
	{
		float scale = Math.Min(1, maxLength / MathF.Sqrt(vector.x * vector.x + vector.y * vector.y + vector.z * vector.z));
		return new Vector3(vector.x * scale, vector.y * scale, vector.z * scale);
	}
}

public struct Vector2 { }

public struct Quaternion
{
	public static Quaternion identity;
}

public static class Random
{
	static System.Random random = new();
	public static int Range(int min, int max) => random.Next(min, max);
}

public class Rigidbody : Component
{
	public Vector3 velocity, centerOfMass;
}

public class Collider : Component { }

public class WheelCollider : Collider
{
	public float motorTorque, steerAngle, brakeTorque;
}

public class Collision
{
	public GameObject gameObject;
}

public class AudioClip { }

public class AudioSource : Component
{
	public bool loop, isPlaying;
	public float pitch = 1;
	public void Play() => isPlaying = true;
	public void Stop() => isPlaying = false;
}

public class TextMesh : Component
{
	public string text;
}

public enum KeyCode { W, A, S, D, E, X, Z, Space }

public static class Input
{
	static HashSet<KeyCode> held = new(), before = new();
	public static Vector3 mousePosition;
	public static bool GetKey(KeyCode key) => held.Contains(key);
	public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
	public static void SetKeys(IEnumerable<KeyCode> keys) => (before, held) = (held, new(keys));
}

public static class Time
{
	public static float deltaTime = 0.02f;
}

public static class Network
{
	public static bool isClient;
}

public static class Application
{
	public static int loadedLevel;

	public static void LoadLevel(int index)
	{
		GameObject.scene.ToList().ForEach(Object.Destroy);
		loadedLevel = index;
	}
}

public static class PlayerPrefs
{
	const string file = "PlayerPrefs.txt";
	static string[] Read() => File.Exists(file) ? File.ReadAllLines(file) : new string[0];
	public static int GetInt(string key) => Read().Where(line => line.StartsWith(key + "=")).Select(line => int.Parse(line[(key.Length + 1)..])).FirstOrDefault();
	public static void SetInt(string key, int value) => File.WriteAllLines(file, Read().Where(line => !line.StartsWith(key + "=")).Append(key + "=" + value));
}

public class Terrain : Component
{
	public TerrainData terrainData;
}

public class TerrainData
{
	float[,] heights;
	public Vector3 size;
	public int heightmapWidth => heights.GetLength(1);
	public int heightmapHeight => heights.GetLength(0);
	public TerrainData(int resolution, Vector3 size) => (heights, this.size) = (new float[resolution, resolution], size);

	public float[,] GetHeights(int xBase, int yBase, int width, int height)
	{
		var result = new float[height, width];
		for (int y = 0; y < height; y++)
			for (int x = 0; x < width; x++)
				result[y, x] = heights[yBase + y, xBase + x];
		return result;
	}

	public void SetHeights(int xBase, int yBase, float[,] values)
	{
		for (int y = 0; y < values.GetLength(0); y++)
			for (int x = 0; x < values.GetLength(1); x++)
				heights[yBase + y, xBase + x] = values[y, x];
	}
}

public class Camera : Component
{
	public static Camera main;
	public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = new Vector3(position.x, transform.position.y, position.y) };
}

public struct Ray
{
	public Vector3 origin;
}

public struct RaycastHit
{
	public Vector3 point;
}

public static class Physics
{
	/// <summary>
	/// Any ray whose origin is not below zero hits straight down at height zero, with no colliders
	/// consulted, unlike Unity's physics.
	/// </summary>
	public static bool Raycast(Ray ray, out RaycastHit hitInfo)
	{
		hitInfo = new RaycastHit { point = new Vector3(ray.origin.x, 0, ray.origin.z) };
		return ray.origin.y >= 0;
	}
}
