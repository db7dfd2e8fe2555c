// Stand-in for the games-portal SDK that FOG.cs belongs to: API.GoToURL opens the page through
// Application.OpenURL; the data classes that FOG.cs's delegates name are empty.
using UnityEngine;

namespace FOG
{
    public class API
    {
        public static void GoToURL( string url )
        {
            Application.OpenURL( url );
        }
    }
}

public class JSONObject { }

public class FOGScore { }

public class FOGUser { }
