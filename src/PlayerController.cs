/*
 * Drives the player craft: reads movement and fire input, moves and tilts the rigidbody inside a
 * boundary, spawns shots and rockets, and reacts to collisions and bonus pickups. Start binds
 * seven AudioSource components by their order and finds the GameController, whose gameOver flag
 * gates firing and steering. A shared power counter turns shots and rockets into power versions
 * until it runs out. Public methods let other code add power ammunition, attach bonus effects at
 * bonusPos and swap the engine smoke prefab picked by the controller's scoreGameOver.
 */
using UnityEngine;
using System.Linq;

public class PlayerController : MonoBehaviour {

	public Boundary boundary;
	public GameObject shot, powerShot, shotRocket, powerShotRocket;
	private bool rocketBool;
	public Transform shotSpawn,shotRocketSpawn1,shotRocketSpawn2;
	public float speed = 10.0f, tilt = 3.0f, tiltX = 1.0f, tiltY = 0.5f, fireRate = 0.2f;
	private float powerFireRate = 0.1f;
	public float fireRocketRate = 0.3f, powerFireRocketRate = 0.15f;
	private float nextFire, nextRocketFire;
	public int vezerlesIrany = 1;

	
	private int powerLovedekCount = 0;
	public GameObject enemyExplosionApache, enemyExplosion, shieldPart, lifePart, powerPart;
	public Transform bonusPos;

	private AudioSource lovedekAudio, rocket01Audio, rocket02Audio;
	private AudioSource powerLovedekAudio, powerRocket01Audio, powerRocket02Audio;
	private AudioSource bonusUtkozesAudio;

	GameController gameController;

	public Transform fustPos;
	public GameObject[] fustArray;
	private GameObject aktualisFust;

	void Start(){
		// Needs at least seven AudioSources on this object; their component order decides which
		// sound each field plays.
		AudioSource[] audios= GetComponents<AudioSource>();
		lovedekAudio=audios[0];
		rocket01Audio=audios[1];
		rocket02Audio=audios[2];
		powerLovedekAudio=audios[3];
		powerRocket01Audio=audios[4];
		powerRocket02Audio=audios[5];
		bonusUtkozesAudio=audios[6];
		
		GameObject gameControllerObject=GameObject.FindWithTag("GameController");

		if(gameControllerObject!=null){
			gameController=gameControllerObject.GetComponent<GameController>();
		}
		if(gameControllerObject==null){
			Debug.Log("nem talalja a GameController scriptet");
		}
		// Replaces the inspector array with every GameObject loaded from the FustHajtomu resources
		// folder, which FustVezerles indexes.
		fustArray = (from object f in Resources.LoadAll("FustHajtomu",typeof(GameObject)) select (f as GameObject)).ToArray ();
	}

	void Update () {
		// The q key resets the position to the origin at any time, even after game over.
		if(Input.GetKeyDown("q")){
			transform.position=new Vector3(0.0f,0.0f,0.0f);
		}
		if (!gameController.gameOver){
			if(CFInput.GetButton("Fire1")){
				// nextFire is the earliest time the next shot may fire; power shots use the
				// shorter gap, 0.1 s instead of 0.2 s by default.
				if (Time.time > nextFire){
					if(powerLovedekCount>0){
						nextFire=Time.time+powerFireRate;
						powerLovedekCount--;
						Instantiate(powerShot,shotSpawn.position,shotSpawn.rotation);
						powerLovedekAudio.Play();
					}
					else{
						nextFire=Time.time+fireRate;
						Instantiate(shot,shotSpawn.position,shotSpawn.rotation);
						lovedekAudio.Play();
					}
				}
			}
			else if(CFInput.GetButton("Fire2")){
				// Rockets fire only while Fire1 is not held, alternate between the two spawn
				// points through rocketBool, and draw on the same power counter as shots.
				if (Time.time > nextRocketFire) {
					nextRocketFire=Time.time+fireRocketRate;
					if(rocketBool){
						if(powerLovedekCount>0){
							powerLovedekCount--;
							Instantiate(powerShotRocket,shotRocketSpawn1.position,shotRocketSpawn1.rotation);
							powerRocket01Audio.Play();
						}
						else{
							Instantiate(shotRocket,shotRocketSpawn1.position,shotRocketSpawn1.rotation);
							rocket01Audio.Play();
						}
					}
					else{
						if(powerLovedekCount>0){
							powerLovedekCount--;
							Instantiate(powerShotRocket,shotRocketSpawn2.position,shotRocketSpawn2.rotation);
							powerRocket02Audio.Play();
						}
						else{
							Instantiate(shotRocket,shotRocketSpawn2.position,shotRocketSpawn2.rotation);
							rocket02Audio.Play();
						}
					}
					rocketBool=!rocketBool;
				}
			}
		}
	}

	void FixedUpdate () {
		float moveHorizontal = CFInput.GetAxis ("Horizontal");
		float moveVertical = CFInput.GetAxis ("Vertical");

		if(!gameController.gameOver){
			// Maps the stick axes to world X and Z: 2 mirrors both, 3 and 4 turn the mapping a
			// quarter turn in opposite directions, and any other value acts like 1.
			switch (vezerlesIrany) {

			case 1:
				rigidbody.velocity = new Vector3(moveHorizontal, 0.0f, moveVertical) * speed; break;
			case 2:
				rigidbody.velocity = new Vector3(-moveHorizontal, 0.0f, -moveVertical) * speed;break;
			case 3:
				rigidbody.velocity = new Vector3(-moveVertical, 0.0f, moveHorizontal) * speed; break;
			case 4:
				rigidbody.velocity = new Vector3(moveVertical, 0.0f, -moveHorizontal) * speed;break;
			default:
				rigidbody.velocity = new Vector3(moveHorizontal, 0.0f, moveVertical) * speed; break;
			}
			// Clamps X and Z to the boundary and pins Y at zero after the velocity is set.
			rigidbody.position = new Vector3
					(
						Mathf.Clamp (rigidbody.position.x, boundary.xMin, boundary.xMax), 
						0.0f, 
						Mathf.Clamp (rigidbody.position.z, boundary.zMin, boundary.zMax)
						);

			// Tilt follows the velocity just set: Z speed pitches by tiltX, X speed yaws by -tiltY
			// and rolls by -tilt, so an X velocity of 10 with tilt 3 rolls -30 degrees.
			rigidbody.rotation = Quaternion.Euler (rigidbody.velocity.z * tiltX ,rigidbody.velocity.x * -tiltY, rigidbody.velocity.x * -tilt );
		}
		else{
			// After game over the craft is held at the origin.
			transform.position=new Vector3(0.0f,0.0f,0.0f);
		}
	}
	
	void OnTriggerEnter(Collider other){
		// Contacts with these tags are ignored; anything else attaches an explosion to the player,
		// ends the game and destroys the other object.
		if(other.tag=="Hatar" || other.tag=="Lovedek" || other.tag=="Rocket" || other.tag=="Null"){
			return;
		}
		GameObject referenceObject= (GameObject)Instantiate (enemyExplosionApache, bonusPos.position, bonusPos.rotation);
		referenceObject.transform.parent = gameObject.transform;
		Instantiate(enemyExplosion,transform.position,transform.rotation);
		gameController.GameOver();
		Destroy(other.gameObject);
	}

	public void PowerFireSet(){
		// Above the cap the count is clamped; at or below it a full portion is added, so a count
		// equal to the cap still grows by POWER_LOVEDEK_ADAG.
		if(powerLovedekCount>Constants.POWER_LOVEDEK_MAX){
			powerLovedekCount=Constants.POWER_LOVEDEK_MAX;
		}
		else{
			powerLovedekCount+=Constants.POWER_LOVEDEK_ADAG;
		}
	}

	public void FustDestroy(){
		// Schedules the current smoke object for removal after one second.
		Destroy (aktualisFust, 1f);
	}
	public void FustVezerles(){
		if (aktualisFust != null) {
			Destroy (aktualisFust, 1f);
		}
		// scoreGameOver must be a valid index into fustArray; the new smoke is parented so it
		// follows the craft.
		aktualisFust = (GameObject)Instantiate (fustArray [gameController.scoreGameOver], fustPos.position, fustPos.rotation);
		aktualisFust.transform.parent = gameObject.transform;
	}

	/// <summary>
	/// Each bonus method plays the pickup sound and attaches its effect prefab at bonusPos as a
	/// child of the player.
	/// </summary>
	public void BonusShieldOn(){
		bonusUtkozesAudio.Play ();
		GameObject referenceObject= (GameObject) Instantiate (shieldPart, bonusPos.position, bonusPos.rotation);
		referenceObject.transform.parent = gameObject.transform;
	}
	public void BonusPowerOn(){
		bonusUtkozesAudio.Play ();
		GameObject referenceObject= (GameObject) Instantiate (powerPart, bonusPos.position, bonusPos.rotation);
		referenceObject.transform.parent = gameObject.transform;
	}
	public void BonusLifeOn(){
		bonusUtkozesAudio.Play ();
		GameObject referenceObject= (GameObject) Instantiate (lifePart, bonusPos.position, bonusPos.rotation);
		referenceObject.transform.parent = gameObject.transform;
	}
}
