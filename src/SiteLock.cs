/*
 * On web builds, destroys its own game object unless the page host ends with one of allowedSites;
 * before the check it can wipe all PlayerPrefs.
 */
using System;
using UnityEngine;

public class SiteLock : MonoBehaviour
{
	/// <summary>
	/// When set, every PlayerPrefs key is deleted on any platform, before the web check.
	/// </summary>
	public bool clearPlayerPrefs;
    public string[] allowedSites;

    // Use this for initialization
    void Start()
    {
		if (clearPlayerPrefs)
			PlayerPrefs.DeleteAll ();

        if (Application.isWebPlayer == false && Application.platform != RuntimePlatform.WebGLPlayer)
            return;

        // Split('/')[2] is the text between the double slash and the next slash, so any port stays
        // attached.
        string thisURL = Application.absoluteURL.Split('/')[2];

        bool isAllowed = false;
        for (int i = 0; i < allowedSites.Length; i++)
        {
            // The host passes when the first occurrence of the entry ends exactly at the end of
            // the host.
            if (thisURL.IndexOf(allowedSites[i]) >= 0 && thisURL.IndexOf(allowedSites[i]) == (thisURL.Length - allowedSites[i].Length))
            {
                isAllowed = true;
            }
        }

        // With an empty allowedSites list, nothing matches, so the object is always destroyed.
        if (isAllowed == false)
        {
            Destroy(gameObject);
        }
    }
}
