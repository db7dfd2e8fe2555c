// Stand-in for the Unity engine's cameras, colliders and rigidbodies. No physics solver: a body's
// velocity moves it each physics step, boxes that start or stop overlapping send the trigger and
// collision messages, and rays find the nearest box. No renderer: a camera only projects points.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's colliders, rigidbodies, renderers and cameras over Engine's object list.
    /// Each Step moves bodies by their velocity and pairs each body's colliders with the ones they
    /// overlap. It then sends Enter and Exit messages by comparing this step's pairs with the last
    /// step's. Raycasts and overlap tests use only world-aligned bounds.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public virtual Bounds bounds { get { return new Bounds( transform.position, Vector3.zero ); } }

        internal bool Live { get { return enabled && !m_Destroyed && gameObject.activeInHierarchy; } }
    }

    /// <summary>A box; a turned box takes the room of its turned corners.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center = Vector3.zero;

        public override Bounds bounds
        {
            get
            {
                Quaternion r = transform.rotation;
                Vector3 e = Vector3.Scale( size, transform.lossyScale ) * 0.5f;
                Vector3 a = r * new Vector3( e.x, 0, 0 ), b = r * new Vector3( 0, e.y, 0 ), c = r * new Vector3( 0, 0, e.z );
                Vector3 ext = new Vector3( Math.Abs( a.x ) + Math.Abs( b.x ) + Math.Abs( c.x ),
                                           Math.Abs( a.y ) + Math.Abs( b.y ) + Math.Abs( c.y ),
                                           Math.Abs( a.z ) + Math.Abs( b.z ) + Math.Abs( c.z ) );
                return new Bounds( transform.TransformPoint( center ), ext * 2 );
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> s_Contacts = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders()
        {
            List<Collider> l = new List<Collider>();
            foreach( GameObject go in Engine.s_Objects )
                foreach( Component c in go.m_Comps )
                    if( c is Collider && ( (Collider)c ).Live )
                        l.Add( (Collider)c );
            return l;
        }

        /// <summary>The nearest enabled collider of an active object along the ray.</summary>
        public static bool Raycast( Ray ray, out RaycastHit hit )
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach( Collider c in Colliders() )
            {
                // This tests the world-aligned bounds, so a turned box is hit anywhere inside its
                // enclosing box, unlike Unity, which tests the turned shape itself.
                float d = c.bounds.Enter( ray );
                if( d >= 0 && d < best )
                {
                    best = d;
                    hit.collider = c;
                }
            }
            return hit.collider != null;
        }

        internal static void Step( float dt )
        {
            List<Collider> all = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            foreach( GameObject go in Engine.s_Objects.ToArray() )
            {
                Rigidbody rb = go.GetComponent<Rigidbody>();
                if( rb == null || !go.activeInHierarchy )
                    continue;
                // Only velocity moves the body: unlike Unity, no gravity is applied, and solid
                // colliders that overlap are not pushed apart.
                go.transform.position += rb.velocity * dt;
                foreach( Collider mine in go.GetComponents<Collider>() )
                    foreach( Collider other in all )
                        if( mine.Live && other.gameObject != go && mine.bounds.Intersects( other.bounds ) )
                            now.Add( ( mine, other ) );
            }

            foreach( (Collider, Collider) pair in now )
                if( !s_Contacts.Contains( pair ) )
                    Touch( pair.Item1, pair.Item2, "Enter" );

            foreach( (Collider, Collider) pair in s_Contacts )
                if( !now.Contains( pair ) && pair.Item1.Live && pair.Item2.Live )
                    Touch( pair.Item1, pair.Item2, "Exit" );

            s_Contacts.Clear();
            s_Contacts.UnionWith( now );
        }

        static void Touch( Collider a, Collider b, string phase )
        {
            if( a.isTrigger || b.isTrigger )
            {
                Engine.Send( a.gameObject, "OnTrigger" + phase, b, true, false );
                Engine.Send( b.gameObject, "OnTrigger" + phase, a, true, false );
            }
            else
            {
                Engine.Send( a.gameObject, "OnCollision" + phase, new Collision { collider = b }, true, false );
                Engine.Send( b.gameObject, "OnCollision" + phase, new Collision { collider = a }, true, false );
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;

        /// <summary>A unit mesh: the object's position and scale.</summary>
        public Bounds bounds { get { return new Bounds( transform.position, transform.lossyScale ); } }
    }

    public class MeshRenderer : Renderer { }

    /// <summary>Projects points to the screen and back through its position and rotation.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public bool orthographic;
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                // Unlike Unity, this still returns a camera tagged MainCamera when that camera is
                // disabled.
                GameObject go = GameObject.FindWithTag( "MainCamera" );
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }

        public static Camera[] allCameras
        {
            get
            {
                List<Camera> l = new List<Camera>();
                foreach( GameObject go in Engine.s_Objects )
                {
                    Camera c = go.GetComponent<Camera>();
                    if( c != null && c.enabled && go.activeInHierarchy )
                        l.Add( c );
                }
                return l.ToArray();
            }
        }

        float Aspect { get { return (float)Screen.width / Screen.height; } }
        float HalfHeight( float depth ) { return orthographic ? orthographicSize : depth * (float)Math.Tan( fieldOfView * Math.PI / 360 ); }

        /// <summary>Pixels from the bottom left, and z the depth in front of the camera.</summary>
        public Vector3 WorldToScreenPoint( Vector3 p )
        {
            Vector3 l = Quaternion.Inverse( transform.rotation ) * ( p - transform.position );
            float h = HalfHeight( Math.Abs( l.z ) );
            return new Vector3( ( l.x / ( h * Aspect ) + 1 ) * 0.5f * Screen.width, ( l.y / h + 1 ) * 0.5f * Screen.height, l.z );
        }

        public Ray ScreenPointToRay( Vector3 s )
        {
            float nx = s.x / Screen.width * 2 - 1, ny = s.y / Screen.height * 2 - 1;
            Quaternion r = transform.rotation;
            if( orthographic )
                return new Ray( transform.position + r * new Vector3( nx * orthographicSize * Aspect, ny * orthographicSize, 0 ), r * Vector3.forward );
            float h = HalfHeight( 1 );
            return new Ray( transform.position, r * new Vector3( nx * h * Aspect, ny * h, 1 ) );
        }
    }
}
