/*
 * Each frame, writes the logged-in nickname or a not-logged-in message into the Text on this
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserNameText : MonoBehaviour
{
    Text text;

    void Start ()
    {
		text = gameObject.GetComponent<Text> ();
    }

	void Update ()
	{
		if (Idnet.User.LoggedIn ())
			text.text = "Logged In As: " + Idnet.User.Current.Nickname;
		else
			text.text = "Not Logged In";
	}
}
