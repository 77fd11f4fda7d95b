/*
 * Gives an enemy object its reactions. Projectile triggers add score and destroy it, and
 * collisions with the player or a "Story" object spawn an explosion at the contact point. The game
 * controller is found by tag once in Start and receives AddScore and GameOver.
 */
using UnityEngine;

public class DestroyByContact : MonoBehaviour{
    public GameObject enemyExplosionL;
    public GameObject enemyExplosionR;
    public GameObject apacheExplosion;
    private GameController gameController;

    public int scoreValue = 10;

    void Start(){
      //GameController inditasa
      GameObject gameControllerObject = GameObject.FindWithTag("GameController");
      if (gameControllerObject != null){
          gameController = gameControllerObject.GetComponent<GameController>();
      }
      if (gameControllerObject == null){
          Debug.Log("nem talalja a GameController scriptet");
      }
    }
  
	void OnTriggerEnter (Collider other) {
		if (other.tag == "Hatar")
		  return;

	  if(other.tag == "Lovedek"){
	    Instantiate(enemyExplosionL,transform.position,transform.rotation);
      gameController.AddScore(scoreValue);

		  Destroy(this.gameObject);
      Destroy(other.gameObject);
	  }
	  // Unlike a "Lovedek" hit, a "Rocket" hit destroys only this object and leaves the rocket in
	  // play.
	  if(other.tag == "Rocket"){
	    Instantiate(enemyExplosionR,transform.position,transform.rotation);
      gameController.AddScore(scoreValue);

		  Destroy(this.gameObject);
	  }
	}

	void OnCollisionEnter(Collision collision) {
		ContactPoint contact = collision.contacts[0];
	    // The explosion is turned so its up axis follows the surface normal of the first contact.
	    Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
	    Vector3 position = contact.point;

		//Apache kapott talalatot
		if(collision.gameObject.tag == "Apache"){
	    Instantiate(apacheExplosion,position,rotation);
        gameController.GameOver();
		}
		//Felrobbant a sotetsegen
		if(collision.gameObject.tag == "Story"){
	      Instantiate(apacheExplosion,position,rotation);//csinalok is

		  Destroy(this.gameObject);//most önmagát
		}
  }
}
