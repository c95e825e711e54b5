using UnityEngine;

public class crIn : MonoBehaviour {

	public GameObject player;
	public carControl car;
	public bool canExit;
	bool playerNear;

	void Start () {
		car.enabled = false;
	}

	void OnTriggerEnter (Collider other) {
		if(other.gameObject == player){
			playerNear = true;
		}
	}

	void OnTriggerExit (Collider other) {
		if(other.gameObject == player){
			playerNear = false;
		}
	}

	void Update () {
		// A frame late, so the press that gets the player in doesn't take them out again.
		canExit = car.enabled;
		if(playerNear && !canExit && Input.GetKeyDown(KeyCode.E)){
			player.SetActive(false);
			car.enabled = true;
		}
	}

	public void GetOut () {
		canExit = false;
		playerNear = false;
		car.enabled = false;
		player.SetActive(true);
		player.transform.position = transform.position;
	}
}
