/*
 * Pressing Q sets the third colour of the attached ParticleAnimator's colour animation to yellow.
 */
using UnityEngine;

public class ParticleProba : MonoBehaviour
{
	void Start ()
	{
		
	}
	
	void Update ()
	{
		if (Input.GetKeyDown("q"))
		{
			ParticleAnimator animator = GetComponent<ParticleAnimator>();
    		Color[] colors = animator.colorAnimation;
			colors[2] = Color.yellow;
			animator.colorAnimation = colors;
		}
	}
}
