// Stand-in for iTween: RotateTo, MoveTo, ScaleFrom and MoveFrom tween over the frames of their time on
// scaled time, then send oncomplete to oncompletetarget.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBounce }

    private enum Kind { Rotate, Move, LocalMove, Scale }

    private Kind        m_Kind;
    private Vector3     v_From;
    private Vector3     v_To;
    private float       f_Time;
    private float       f_Elapsed   = 0;
    /// <summary>
    /// Real iTween uses easeOutExpo when no easetype is given, but this one uses linear, so
    /// RotateTo, MoveTo and tweens without an easetype move at a constant rate.
    /// </summary>
    private EaseType    m_Ease      = EaseType.linear;
    private GameObject  go_OnCompleteTarget;
    private string      str_OnComplete;

    public static Hashtable Hash( params object[] args )
    {
        Hashtable h = new Hashtable();
        for( int i = 0; i + 1 < args.Length; i += 2 )
            h[ args[i] ] = args[i + 1];
        return h;
    }

    static iTween Add( GameObject target, Kind kind, Vector3 from, Vector3 to, float time )
    {
        iTween t = target.AddComponent<iTween>();
        t.m_Kind = kind;
        t.v_From = from;
        t.v_To = to;
        t.f_Time = time;
        t.go_OnCompleteTarget = target;
        t.Apply( 0 );
        return t;
    }

    static iTween Add( GameObject target, Kind kind, Vector3 from, Vector3 to, Hashtable args )
    {
        iTween t = Add( target, kind, from, to, args.ContainsKey( "time" ) ? (float)args["time"] : 1f );
        if( args.ContainsKey( "easetype" ) )
            t.m_Ease = (EaseType)args["easetype"];
        if( args.ContainsKey( "oncompletetarget" ) )
            t.go_OnCompleteTarget = (GameObject)args["oncompletetarget"];
        t.str_OnComplete = args["oncomplete"] as string;
        return t;
    }

    static Vector3 Pick( Hashtable args, Vector3 v )
    {
        if( args.ContainsKey( "x" ) ) v.x = (float)args["x"];
        if( args.ContainsKey( "y" ) ) v.y = (float)args["y"];
        if( args.ContainsKey( "z" ) ) v.z = (float)args["z"];
        return v;
    }

    public static void RotateTo( GameObject target, Vector3 rotation, float time )
    {
        Add( target, Kind.Rotate, target.transform.eulerAngles, rotation, time );
    }

    public static void MoveTo( GameObject target, Vector3 position, float time )
    {
        Add( target, Kind.Move, target.transform.position, position, time );
    }

    public static void ScaleFrom( GameObject target, Hashtable args )
    {
        Vector3 to = target.transform.localScale;
        Add( target, Kind.Scale, Pick( args, to ), to, args );
    }

    public static void MoveFrom( GameObject target, Hashtable args )
    {
        bool local = args.ContainsKey( "isLocal" ) && (bool)args["isLocal"];
        Vector3 to = local ? target.transform.localPosition : target.transform.position;
        Add( target, local ? Kind.LocalMove : Kind.Move, Pick( args, to ), to, args );
    }

    static float Ease( EaseType e, float t )
    {
        if( e != EaseType.easeOutBounce )
            return t;
        if( t < 1 / 2.75f ) return 7.5625f * t * t;
        if( t < 2 / 2.75f ) { t -= 1.5f / 2.75f; return 7.5625f * t * t + .75f; }
        if( t < 2.5f / 2.75f ) { t -= 2.25f / 2.75f; return 7.5625f * t * t + .9375f; }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + .984375f;
    }

    void Apply( float t )
    {
        float e = Ease( m_Ease, t );
        switch( m_Kind )
        {
            case Kind.Rotate :
                transform.eulerAngles = new Vector3( Mathf.LerpAngle( v_From.x, v_To.x, e ), Mathf.LerpAngle( v_From.y, v_To.y, e ), Mathf.LerpAngle( v_From.z, v_To.z, e ) );
                break;
            case Kind.Move :
                transform.position = Vector3.Lerp( v_From, v_To, e );
                break;
            case Kind.LocalMove :
                transform.localPosition = Vector3.Lerp( v_From, v_To, e );
                break;
            case Kind.Scale :
                transform.localScale = Vector3.Lerp( v_From, v_To, e );
                break;
        }
    }

    void Update()
    {
        f_Elapsed += Time.deltaTime;
        float t = f_Time > 0 ? Mathf.Clamp01( f_Elapsed / f_Time ) : 1;
        Apply( t );

        if( t >= 1 )
        {
            enabled = false;
            Destroy( this );
            if( !string.IsNullOrEmpty( str_OnComplete ) && go_OnCompleteTarget != null )
                go_OnCompleteTarget.SendMessage( str_OnComplete );
        }
    }
}
