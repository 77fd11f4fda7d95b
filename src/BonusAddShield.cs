/*
 * Pickup that, on collision with the object tagged "Apache", calls the player's BonusShieldOn,
 * removes itself and sets the game controller's shieldFlag. Both controllers are found by tag in
 * Start; if a tag lookup fails, only a log line is written and that field stays null.
 */
using UnityEngine;

public class BonusAddShield : MonoBehaviour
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
            Debug.Log("nem talalja a PlayerController scriptet");
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Apache")
        {
            playerController.BonusShieldOn();

            //Bonus elpusztitasa
            Destroy(this.gameObject);
            // Setting the flag after Destroy works because Unity removes the object only at the
            // end of the frame.
            gameController.shieldFlag = true;
        }
    }
}
