/*
 * Pickup that, on collision with the object tagged "Apache", calls the player's BonusPowerOn,
 * removes itself and then calls PowerFireSet on the player controller found by tag in Start.
 */
using UnityEngine;

public class BonusAddPower : MonoBehaviour
{

    private PlayerController playerController;

    void Start()
    {
        //Az araink vezerloje
        GameObject PlayerObject = GameObject.FindWithTag("Apache");
        if (PlayerObject != null)
        {
            playerController = PlayerObject.GetComponent<PlayerController>();
        }
        if (PlayerObject == null)
        {
            Debug.Log("nem talalja a PlayerControllerr scriptet");
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Apache")
        {
            playerController.BonusPowerOn();

            //Bonus elpusztitasa
            Destroy(this.gameObject);

            playerController.PowerFireSet();
        }
    }
}
