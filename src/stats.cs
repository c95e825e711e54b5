/*
 * When the application quits, saves the sky cycle's current day to PlayerPrefs if it beats the
 * stored "Max Days Survived" value.
 */
using UnityEngine;

public class stats : MonoBehaviour {

    public Transform skyDome;
    private int days;

	public void WriteStats () {
        print("ass");
        if (skyDome.gameObject.GetComponent<TOD_Sky>().Cycle.Day > PlayerPrefs.GetInt("Max Days Survived"))
        {
            print("asshole");
            PlayerPrefs.SetInt("Max Days Survived", skyDome.gameObject.GetComponent<TOD_Sky>().Cycle.Day);
        }
	}

	void OnApplicationQuit () {
		WriteStats();
	}
}
