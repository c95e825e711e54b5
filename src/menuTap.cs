/*
 * Shows the saved zombie kills and the best days survived from PlayerPrefs, and loads scene index
 * Scene when clicked.
 */
using UnityEngine;

public class menuTap : MonoBehaviour {

	public int Scene;

	public TextMesh maxdays;
	public TextMesh zombieskilled;
	
	void  OnMouseDown (){
		Application.LoadLevel(Scene);
	}

	void Start()
	{
	print(PlayerPrefs.GetInt("Max Days Survived"));

		// Keys that were never saved read as 0.
		zombieskilled.text = "ZOMBIES KILLED: " + PlayerPrefs.GetInt ("Zombies Killed").ToString();

		maxdays.text = "MAX. DAYS SURVIVED: " + PlayerPrefs.GetInt ("Max Days Survived").ToString();

	}
}
