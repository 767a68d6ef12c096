/*
 * Hides this button once Idnet reports a logged-in user, checked at start and on request.
 */
using UnityEngine;

public class LoginButton : MonoBehaviour {

	public void RefreshCheckUserLoggedIn()
	{
		if (Idnet.User.LoggedIn())
		{
			gameObject.SetActive(false);
		}
	}
	
	void Start()
	{
		RefreshCheckUserLoggedIn();
	}
}
