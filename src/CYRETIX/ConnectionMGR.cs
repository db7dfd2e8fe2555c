using UnityEngine;

namespace CYRETIX
{
    /** \brief	Tells whether the device can reach the internet. */
    public class ConnectionMGR
    {
        public static bool HasInternet
        {
            get { return Application.internetReachability != NetworkReachability.NotReachable; }
        }
    }
}
