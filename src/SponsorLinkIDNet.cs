/*
 * A sponsor button with a fixed link and no tracking query: on web builds GotoLink opens it, and
 * Start disables the button when the page host is a listed sponsor site or a subdomain of one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SponsorLinkIDNet : MonoBehaviour
{
    public string[] sponsorSites = new string[] { "y8.com", "pog.com", "gamepost.com", "id.net", "dollmania.com" };

    public void GotoLink()
    {
        string url = "https://www.id.net/";

        // Opens the link only on web player or WebGL builds; elsewhere the call does nothing.
        if (Application.isWebPlayer == true)
            Application.OpenURL(url);
        else if (Application.platform == RuntimePlatform.WebGLPlayer)
            Application.OpenURL(url);
    }

    public bool IsOnSponsorSite()
    {
        // Needs an address with a scheme and a host; Start ensures this by checking only on web
        // builds.
        string thisURL = Application.absoluteURL.Split('/')[2];
        for (int i = 0; i < sponsorSites.Length; i++)
        {
            // The host is a listed site or one of its subdomains, as in SponsorLink.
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
            // Only the Button component is disabled; unlike SponsorLink, nothing is hidden.
            gameObject.GetComponent<Button>().enabled = false;
        }
    }
}
