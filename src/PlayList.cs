using UnityEngine;
using System;
using System.Collections.Generic;

public class PlayList : MonoBehaviour
{

	public List<AudioClip> myList = new List<AudioClip>();
	
	private int index;
	private int indexMax;
	private int indexUj;
	public float hangeroPL = 0.8f;
	
	
	void Start ()
	{
		// Starts at index 0 and picks a different next clip; this throws if the list is empty.
		audio.clip = myList[index];
		audio.Play();
		indexMax = myList.Count;
		index = UnityEngine.Random.Range(1, indexMax) % indexMax;
	}
		
	void Update ()
	{

		if (!audio.isPlaying) 										// IF the audio isn't playing...
        {
        	audio.clip = myList[index];
			audio.volume = hangeroPL; 
			audio.Play();
				
			// Picks a different next clip whenever there are at least two, so a track never
			// repeats back to back.
			do 
			{
				indexUj = UnityEngine.Random.Range(0, indexMax);
			}
			while (index == indexUj && indexMax > 1);
				
			index = indexUj;
				
			if (index >= myList.Count)
			{
				index = 0;
			}
        }
	}
}
