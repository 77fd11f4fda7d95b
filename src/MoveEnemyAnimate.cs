/*
 * Caches the Animator on Awake and sets its playback speed to normal.
 */
using UnityEngine;


public class MoveEnemyAnimate : MonoBehaviour
{
	
	protected Animator animator;

	void Awake ()
	{
		animator = GetComponent<Animator>();
		animator.speed = 1.0f;
	}
}
