/*
 * Pickup that, when the object tagged "Apache" collides with it, calls the player's BonusLifeOn,
 * removes itself and asks the game controller to add a life. Both controllers are looked up by tag
 * once in Start, so objects tagged "GameController" and "Apache" must exist when the pickup
 * starts.
 */
using UnityEngine;

public class BonusAddLife : MonoBehaviour
{
    private GameController gameController;

    private PlayerController playerController;

    void Start()
    {
        //A araink vezerloje
        GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        if (gameControllerObject == null)
        {
            Debug.Log("nem talalja a GameController scriptet");
        }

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
            playerController.BonusLifeOn();

            //Bonus elpusztitasa
            Destroy(this.gameObject);

            gameController.AddLife();
        }
    }
}
