/*
 * Applies and toggles a mute flag kept in PlayerPrefs under IsMuted. Pressing M switches the
 * volume between 0 and 0.75 and saves the choice.
 */
using UnityEngine;

public class MuteManager : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// A missing key reads as 0, which means unmuted.
		int isMuted = PlayerPrefs.GetInt("IsMuted", 0);
		
		if (isMuted == 0)
			AudioListener.volume = 0.75f;
		else
			AudioListener.volume = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.M))
		{
			int isMuted = PlayerPrefs.GetInt("IsMuted", 0);
			
			if (isMuted == 0)
			{
				AudioListener.volume = 0;
				PlayerPrefs.SetInt("IsMuted", 1);
			}
			else
			{
				AudioListener.volume = 0.75f;
				PlayerPrefs.SetInt("IsMuted", 0);
			}
		}
	}
}
