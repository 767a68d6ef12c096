/*
 * Deactivates this object at start when running on a mobile platform.
 */
using UnityEngine;

public class HideOnMobile : MonoBehaviour 
{
	void Start()
	{
		if (Application.isMobilePlatform)
		{
			gameObject.SetActive(false);
		}
	}
}
