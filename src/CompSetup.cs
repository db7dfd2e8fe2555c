using UnityEngine;

/** \class	CompSetup
 *  \brief	A Component checker base class for setting stuff up.
 **/
public class CompSetup : MonoBehaviour
{
    protected bool  b_Disconnected  = false;
    protected bool  b_Ready         = false;

    /// <summary>
    /// Runs in Awake, so connectivity is captured once at load.
    /// </summary>
    public void Awake()
    {
        if( !CYRETIX.ConnectionMGR.HasInternet )
        {
            b_Disconnected  = true;
        }
    }

    public virtual void Setup(){}
    public virtual void Activate(){}
    /// <summary>
    /// The base reports not ready, so subclasses must override it to be counted as ready.
    /// </summary>
    public virtual bool IsReady(){ return false; }
}
