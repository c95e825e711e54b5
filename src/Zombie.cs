/*
 * Adds one to the saved kill count, then destroys the zombie's object.
 */
using System.Collections;
using UnityEngine;

public class Zombie : MonoBehaviour {

	public IEnumerator Die () {
		PlayerPrefs.SetInt("Zombies Killed", PlayerPrefs.GetInt("Zombies Killed") + 1);
		Destroy(gameObject);
		yield return null;
	}
}
