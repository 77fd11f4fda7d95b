/*
 * Reacts to "Lovedek" and "Rocket" triggers by scoring and destroying itself, and also destroys
 * itself on touching a "Null"-tagged trigger. Any physical collision spawns an explosion at the
 * first contact point. A collision with "Apache" calls GameOver and removes this object byTime
 * seconds later. The game controller is looked up by tag in Start.
 */
using UnityEngine;

public class DestroyByContactStory : MonoBehaviour{
    public GameObject enemyExplosionL;
    public GameObject enemyExplosionR;
    public GameObject apacheExplosion;
    private GameController gameController;

    public int scoreValue = 10;
    /// <summary>
    /// Delay, 0.2 seconds by default, before this object is removed after hitting the player.
    /// </summary>
    public float byTime = 0.2f; //defficit time a collider trigerrel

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
	    // A "Rocket" hit destroys only this object; the rocket itself is not destroyed here.
	    if(other.tag == "Rocket"){
          Instantiate(enemyExplosionR,transform.position,transform.rotation);
          gameController.AddScore(scoreValue);

          Destroy(this.gameObject);
      }
	    if(other.tag == "Null"){
          Debug.Log("Null objektum trigger");
		  Destroy(this.gameObject); //A collision apachenal nem fog mukodni, mert a prefabnal le van szedve
      }
	  }

	void OnCollisionEnter(Collision collision) {
		ContactPoint contact = collision.contacts[0];
	  Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
	  Vector3 position = contact.point;

	  // Spawned for every collision, whatever the other object's tag.
	  Instantiate(apacheExplosion,position,rotation);
      
      //Apache kapott talalatot
      if(collision.gameObject.tag == "Apache"){
          gameController.GameOver();
		  Destroy(this.gameObject, byTime);
      }
    }
}
