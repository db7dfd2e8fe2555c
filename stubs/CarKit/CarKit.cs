// Stand-in for the car kit: CarController takes each controller's input (GetInput) every physics
// step and moves the car through its Rigidbody: throttle drives it forward, brake slows it and, once
// it stands, backs it up, steering turns it while it moves. No physics solver.
using UnityEngine;

public class Drivetrain : MonoBehaviour
{
    public int      gear    = 1;
    public float    rpm     = 0;
}

public abstract class CarController : MonoBehaviour
{
    public static int   targetGear      = 1;

    public float        acceleration    = 4;    //  m/s each second, forward.
    public float        brakeForce      = 8;    //  m/s each second, while braking.
    public float        reverseForce    = 3;    //  m/s each second, backing up.
    public float        rollingDrag     = 2;    //  m/s each second, with no input.
    public float        maxSpeed        = 15;
    public float        maxReverseSpeed = 5;
    public float        steerSpeed      = 45;   //  Degrees each second at full lock.

    protected Drivetrain    drivetrain;
    private Rigidbody       m_Body;

    protected abstract void GetInput( out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear );

    void Awake()
    {
        drivetrain  = GetComponent<Drivetrain>();
        m_Body      = GetComponent<Rigidbody>();
    }

    /// <summary>The first enabled controller on the car drives it with the input of them all.</summary>
    void FixedUpdate()
    {
        CarController[] all = GetComponents<CarController>();
        float throttle = 0, brake = 0, steer = 0;
        bool first = true;

        foreach( CarController c in all )
        {
            if( !c.enabled )
                continue;
            if( first && c != this )
                return;
            first = false;

            float t, b, s, h, cl;
            bool start;
            int gear;
            c.GetInput( out t, out b, out s, out h, out cl, out start, out gear );
            throttle    = Mathf.Max( throttle, t );
            brake       = Mathf.Max( brake, b );
            steer       += s;
            targetGear  = gear;
        }

        float dt    = Time.deltaTime;
        float speed = Vector3.Dot( m_Body.velocity, transform.forward );

        if( throttle > 0 )
            speed = Mathf.Min( maxSpeed, speed + acceleration * throttle * dt );
        else if( brake > 0 )
            speed = ( speed > 0 ) ? Mathf.Max( 0, speed - brakeForce * brake * dt ) : Mathf.Max( -maxReverseSpeed, speed - reverseForce * brake * dt );
        else
            speed = ( speed > 0 ) ? Mathf.Max( 0, speed - rollingDrag * dt ) : Mathf.Min( 0, speed + rollingDrag * dt );

        if( speed != 0 )
            transform.Rotate( 0, Mathf.Clamp( steer, -1, 1 ) * steerSpeed * dt * Mathf.Sign( speed ), 0 );

        m_Body.velocity = transform.forward * speed;
        drivetrain.rpm  = Mathf.Abs( speed ) * 100;
    }
}

/// <summary>The arrow keys, eased in as the engine's input axes are.</summary>
public class AxisCarController : CarController
{
    public float sensitivity = 3;

    private float f_Throttle = 0;
    private float f_Brake    = 0;
    private float f_Steer    = 0;

    static float Toward( float v, float goal, float step )
    {
        return ( v < goal ) ? Mathf.Min( goal, v + step ) : Mathf.Max( goal, v - step );
    }

    protected override void GetInput( out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear )
    {
        float step  = sensitivity * Time.deltaTime;
        f_Throttle  = Toward( f_Throttle, Input.GetKey( KeyCode.UpArrow ) ? 1 : 0, step );
        f_Brake     = Toward( f_Brake, Input.GetKey( KeyCode.DownArrow ) ? 1 : 0, step );
        f_Steer     = Toward( f_Steer, ( Input.GetKey( KeyCode.RightArrow ) ? 1 : 0 ) - ( Input.GetKey( KeyCode.LeftArrow ) ? 1 : 0 ), step );

        throttleInput       = f_Throttle;
        brakeInput          = f_Brake;
        steerInput          = f_Steer;
        handbrakeInput      = 0;
        clutchInput         = 0;
        startEngineInput    = false;
        targetGear          = drivetrain.gear;
    }

    /// <summary>Drops the held input, so a reset car stands still.</summary>
    public void callCarController()
    {
        f_Throttle  = 0;
        f_Brake     = 0;
        f_Steer     = 0;
    }
}
