/*
 * Keeps one persistent instance that initialises Idnet and, once auto-login answers, asks the
 * LoginButton to recheck.
 */
using UnityEngine;

public class IdNetInitializer : MonoBehaviour {

	void Start()
	{
		var initializers = FindObjectsOfType<IdNetInitializer>();
		// Any extra copy destroys itself.
		if (initializers.Length > 1)
		{
			Destroy(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			Idnet.I.Initialize("YOUR_IDNET_APP_ID", false);
			// The callback ignores both the user and the exception.
			Idnet.I.AutoLogin((user, autoLoginException) => FindObjectOfType<LoginButton>().RefreshCheckUserLoggedIn());
		}
	}

	void Update()
	{
	}
}
