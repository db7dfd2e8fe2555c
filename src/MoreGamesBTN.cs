/*
 * Awake stores the link in the static sURL. An AdClicked message sent to this object opens that
 * link through FOG.API.GoToURL.
 */
using UnityEngine;

public class MoreGamesBTN : MonoBehaviour
{
    //  Properties.
    public bool     b_mobileFOG = false;
    public static string   sURL;
    public static string   fogURL    = null;

    private void Awake()
    {
        sURL = "http://www.games-portal.example/";
    }

    private void AdClicked()
    {
        FOG.API.GoToURL( sURL );
    }
}
