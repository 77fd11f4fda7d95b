/*
 * Boundary volume that acts whenever a collider leaves it. Except for "Null"-tagged objects, it
 * spawns a random particle prefab from the Resources folder "ParticlesHatar" at that spot, then
 * destroys the leaving object after a delay chosen by its tag.
 */
using System.Linq;
using UnityEngine;

public class DestroyByBoundary : MonoBehaviour{
    public GameObject enemyExplosion;
    public GameObject[] particlesArray;
    private int maxParticles;

    public float lifeTime = 0.5f;
    public float lovedekLifeTime = 0.001f;

    void Start(){
      // The folder must hold at least one GameObject, because Random.Range(0, maxParticles) has an
      // exclusive upper bound and is used as an index.
      particlesArray = Resources.LoadAll("ParticlesHatar",typeof(GameObject)).Cast<GameObject>().ToArray();
      maxParticles  = particlesArray.Length;
    }

	void OnTriggerExit(Collider other){
	    //Szemetajto
		if(other.tag != "Null")
			Instantiate (particlesArray[Random.Range(0,maxParticles)],other.transform.position,other.transform.rotation);

		if(other.tag == "Story")
			Destroy(other.gameObject);
		else if (other.tag == "Lovedek" || other.tag == "Rocket")
			Destroy(other.gameObject, lovedekLifeTime);
		else
			Destroy(other.gameObject, lifeTime);
	}
}
