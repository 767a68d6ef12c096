/*
 * Runs a sponsor link button. On web builds, GotoLink opens a fixed sponsor page, with query
 * fields carrying this page's host, linkType and gameName. Start disables the button when the game
 * is hosted on a listed sponsor site, and hides the whole object when isMoreGames is set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SponsorLink : MonoBehaviour
{
    public bool isMoreGames;
    public string linkType = "g_menulogo";
    public string gameName = "Dot.Dot";
    /// <summary>
    /// Compared with the host as exact names or parent domains, not as substrings.
    /// </summary>
    public string[] sponsorSites = new string[] { "y8.com", "pog.com", "gamepost.com", "id.net", "dollmania.com" };

    public void GotoLink()
    {
        // A non-web build has no page address, and so no host.
        string host = Application.absoluteURL == "" ? "" : new Uri(Application.absoluteURL).Host;
        string url = "http://www.y8.com/";
        // Values are joined without URL encoding; with the defaults the query ends in
        // &utm_medium=g_menulogo&utm_campaign=Dot.Dot.
        url += "?utm_source=" + host;
        url += "&utm_medium=" + linkType;
        url += "&utm_campaign=" + gameName;

        // On other platforms the link is built but never opened.
        if (Application.isWebPlayer == true)
            Application.OpenURL(url);
        else if (Application.platform == RuntimePlatform.WebGLPlayer)
            Application.OpenURL(url);
    }

    public bool IsOnSponsorSite()
    {
        // Start runs this only on web builds; Split('/')[2] needs an address with a scheme and a
        // host.
        string thisURL = Application.absoluteURL.Split('/')[2];
        for (int i = 0; i < sponsorSites.Length; i++)
        {
            // True when the host is a listed site or one of its subdomains.
            if (thisURL == sponsorSites[i] || thisURL.EndsWith("." + sponsorSites[i]))
            {
                return true;
            }
        }
        return false;
    }

    void Start()
    {
        if (Application.isWebPlayer == false && Application.platform != RuntimePlatform.WebGLPlayer)
            return;

        if (IsOnSponsorSite())
        {
            // Disabling the Button stops clicks but leaves it visible; isMoreGames also
            // deactivates the object.
            gameObject.GetComponent<Button>().enabled = false;
            if (isMoreGames)
                gameObject.SetActive(false);
        }
    }
}
