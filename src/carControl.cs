/*
 * Drives a four-wheeled car from keyboard input: W and S apply torque to all wheels, A and D steer
 * the front pair, Space brakes the rear wheels, and E exits through the crIn component on
 * _trigger.
 */
using UnityEngine;

public class carControl : MonoBehaviour {
	
	public Transform _trigger;
	
	public WheelCollider front1, front2, back1, back2;
	
	public AudioClip engineSound;
	
	public int speed;
	
	public float maxVel = 80;
	

	void Awake(){
		// On network clients, every rigidbody in the scene is removed, so clients do not simulate
		// physics for any object.
		if(Network.isClient){
			foreach (GameObject go in FindObjectsOfType(typeof(GameObject))) {
				Destroy(go.rigidbody);
			}
		}
	}

	void Start () {
		// A centre of mass one unit below the origin lowers the car's balance point, so it resists
		// rolling over.
		rigidbody.centerOfMass = new Vector3(0, -1, 0);
	}
	
	void FixedUpdate(){
		// Caps the speed at maxVel (default 80) on each physics step and keeps the direction.
		rigidbody.velocity = Vector3.ClampMagnitude(rigidbody.velocity, maxVel);
	}
	
	void Update () {
		
		audio.loop = true;
		if(!audio.isPlaying){
			audio.Play();
		}
		
		if(Input.GetKey(KeyCode.W)){
			audio.pitch = 1.15f;
			front1.motorTorque = speed;
			front2.motorTorque = speed;
			back1.motorTorque = speed;
			back2.motorTorque = speed;
		}
		else if(Input.GetKey(KeyCode.S)){
			audio.pitch = 1;
			front1.motorTorque = -speed;
			front2.motorTorque = -speed;
			back1.motorTorque = -speed;
			back2.motorTorque = -speed;
		}
		else{
			audio.pitch = 1;
			audio.Stop();
			front1.motorTorque = 0;
			front2.motorTorque = 0;
			back1.motorTorque = 0;
			back2.motorTorque = 0;
		}
		if(Input.GetKey(KeyCode.A)){
			front1.steerAngle = -10;
			front2.steerAngle = -10;
		}
		else if (Input.GetKey(KeyCode.D)){
			front1.steerAngle = 10;
			front2.steerAngle = 10;
		}
		else {
			front1.steerAngle = 0;
			front2.steerAngle = 0;
		}
		if(Input.GetKey(KeyCode.Space)){
			back1.brakeTorque = 30f;
			back2.brakeTorque = 30f;
		}
		else {
			back1.brakeTorque = 0f;
			back2.brakeTorque = 0f;
		}
		
		if(Input.GetKeyDown(KeyCode.E)){
			if(_trigger.GetComponent<crIn>().canExit){
				back1.brakeTorque = 20;
				back2.brakeTorque = 20;
				_trigger.GetComponent<crIn>().GetOut();
			}
		}
		
	}
	
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.tag == "Enemy"){
			// Die runs as a coroutine on the zombie's own Zombie component, so its lifetime
			// follows that zombie.
			collision.gameObject.GetComponent<Zombie>().StartCoroutine(collision.gameObject.GetComponent<Zombie>().Die());
		}
	}
}
