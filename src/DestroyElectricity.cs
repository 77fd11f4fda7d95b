/*
 * Gives a tougher obstacle its reactions: each "Lovedek" trigger adds score, and the third one
 * destroys it, while a "Rocket" destroys it at once. Physical collisions destroy "Bonus" objects
 * with a random particle from "ParticlesHatar" and end the game when the "Apache" object is hit.
 * The game controller and the particle prefabs are loaded in Start.
 */
using System.Linq;
using UnityEngine;

public class DestroyElectricity : MonoBehaviour{
    public GameObject enemyExplosionL;
    public GameObject enemyExplosionR;
    public GameObject apacheExplosion;
    public GameObject bonusExplosion;
    public GameObject[] particlesArray;
    private int maxParticles;

    private GameController gameController;

    /// <summary>
    /// Counts "Lovedek" hits taken; it is never reset.
    /// </summary>
    private int lovedekCount;

    public int scoreValue = 20;


    //+verzio az Enemy Spawnolasara
    void Start(){
      //GameController inditasa
      GameObject gameControllerObject = GameObject.FindWithTag("GameController");
      if (gameControllerObject != null){
          gameController = gameControllerObject.GetComponent<GameController>();
      }
      if (gameControllerObject == null){
          Debug.Log("nem talalja a GameController scriptet");
      }

      particlesArray = Resources.LoadAll("ParticlesHatar",typeof(GameObject)).Cast<GameObject>().ToArray();
      maxParticles  = particlesArray.Length;
	}

	void OnTriggerEnter (Collider other) {
        if (other.tag == "Hatar")
			return;

	    if(other.tag == "Lovedek"){
            Instantiate(enemyExplosionL,transform.position,transform.rotation);
            // Every hit adds score, so with the default scoreValue of 20, three bullets give 60
            // points before the object is destroyed.
            gameController.AddScore(scoreValue);

            lovedekCount++;
            if (lovedekCount >= 3)
              Destroy(this.gameObject);

            Destroy(other.gameObject);
      }
	    if(other.tag == "Rocket"){
            Instantiate(enemyExplosionR,transform.position,transform.rotation);
            gameController.AddScore(scoreValue);

		    Destroy(this.gameObject);
            Destroy(other.gameObject);
      }
	}

	void OnCollisionEnter(Collision collision) {
		ContactPoint contact = collision.contacts[0];
	    Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
	    Vector3 position = contact.point;

		//bonusal utkozott
	    if(collision.gameObject.tag == "Bonus"){
	      // Needs at least one prefab in "ParticlesHatar", because Random.Range's exclusive upper
	      // bound is used as an index.
	      Instantiate(particlesArray[Random.Range(0,maxParticles)],position,rotation);
	      Destroy(collision.gameObject); //bonus elpusztitasa
        }

		//Apache kapott talalatot
		if(collision.gameObject.tag == "Apache"){
	      Instantiate(apacheExplosion,position,rotation);
          gameController.GameOver();
		}
  }
}
