// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour
// and MonoBehaviour, with Unity's messages (Awake, OnEnable, Start, SendMessage, Invoke, coroutines)
// driven by Engine. No renderer.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model. A GameObject keeps a list of components, with its Transform
    /// first, and registers itself with Engine. Engine holds the object list, pending destroys,
    /// invokes and coroutines, and drives Awake, OnEnable and Start. A destroyed object compares
    /// equal to null, as in Unity. A Transform works out its world position, rotation and scale
    /// from its parents each time one is read.
    /// </summary>
    public class Object
    {
        internal bool m_Destroyed;
        private string m_Name = string.Empty;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        /// <summary>A destroyed object equals null, as in Unity.</summary>
        public static bool operator ==( Object a, Object b )
        {
            bool aNull = ReferenceEquals( a, null ) || a.m_Destroyed;
            bool bNull = ReferenceEquals( b, null ) || b.m_Destroyed;
            if( aNull || bNull )
                return aNull && bNull;
            return ReferenceEquals( a, b );
        }

        public static bool operator !=( Object a, Object b ) { return !( a == b ); }
        public static implicit operator bool( Object o ) { return !ReferenceEquals( o, null ) && !o.m_Destroyed; }
        public override bool Equals( object o ) { return ReferenceEquals( this, o ); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode( this ); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        /// <summary>Removed at the end of the frame; null is ignored.</summary>
        public static void Destroy( Object obj )
        {
            if( obj )
                Engine.s_Destroy.Add( obj );
        }

        public static void DontDestroyOnLoad( Object obj )
        {
            GameObject go = obj as GameObject ?? ( (Component)obj ).gameObject;
            go.transform.root.gameObject.m_Keep = true;
        }

        /// <summary>A live copy of the whole hierarchy.</summary>
        public static Object Instantiate( Object original ) { return Engine.Clone( original ); }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Comps = new List<Component>();
        internal bool m_Active = true;
        internal bool m_Live;
        internal bool m_Keep;

        public string tag = "Untagged";

        public Transform transform { get; internal set; }

        public GameObject( string name )
        {
            this.name = name;
            transform = new Transform();
            transform.m_GameObject = this;
            m_Comps.Add( transform );
            Engine.Register( this );
        }

        public GameObject() : this( "New Game Object" ) { }

        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get { return m_Active && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); }
        }

        public void SetActive( bool b )
        {
            if( m_Active == b )
                return;

            bool was = activeInHierarchy;
            m_Active = b;
            if( was != activeInHierarchy )
                Engine.ActiveChanged( this, !was );
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.m_GameObject = this;
            m_Comps.Add( c );
            if( m_Live && !Engine.s_Building && activeInHierarchy )
                Engine.Wake( c );
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach( Component c in m_Comps )
                if( c is T )
                    return c as T;
            return null;
        }

        public Component GetComponent( string type )
        {
            foreach( Component c in m_Comps )
                for( Type t = c.GetType(); t != null; t = t.BaseType )
                    if( t.Name == type )
                        return c;
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            List<T> l = new List<T>();
            foreach( Component c in m_Comps )
                if( c is T )
                    l.Add( c as T );
            return l.ToArray();
        }

        public void SendMessage( string method ) { Engine.Send( this, method, null, false, true ); }
        public void SendMessage( string method, object arg ) { Engine.Send( this, method, arg, true, true ); }
        public void SendMessage( string method, object arg, SendMessageOptions options ) { Engine.Send( this, method, arg, true, options == SendMessageOptions.RequireReceiver ); }

        public void BroadcastMessage( string method ) { BroadcastMessage( method, null, false ); }
        public void BroadcastMessage( string method, object arg ) { BroadcastMessage( method, arg, true ); }

        void BroadcastMessage( string method, object arg, bool hasArg )
        {
            if( !activeInHierarchy )
                return;
            Engine.Send( this, method, arg, hasArg, false );
            foreach( Transform child in transform.Children() )
                child.gameObject.BroadcastMessage( method, arg, hasArg );
        }

        public Camera camera { get { return GetComponent<Camera>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        /// <summary>The active object with this name.</summary>
        public static GameObject Find( string name )
        {
            // This only compares names: unlike Unity, a name that contains '/' is not followed as
            // a path.
            foreach( GameObject go in Engine.s_Objects )
                if( go.name == name && go.activeInHierarchy && !go.m_Destroyed )
                    return go;
            return null;
        }

        public static GameObject FindWithTag( string tag )
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            foreach( GameObject go in Engine.s_Objects )
                if( go.tag == tag && go.activeInHierarchy && !go.m_Destroyed )
                    return go;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal int m_State;   // 0 new, 1 in Awake, 2 awoken.

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

        public T GetComponent<T>() where T : class { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent( string type ) { return m_GameObject.GetComponent( type ); }
        public T[] GetComponents<T>() where T : class { return m_GameObject.GetComponents<T>(); }
        public void SendMessage( string method ) { m_GameObject.SendMessage( method ); }
        public void SendMessage( string method, object arg ) { m_GameObject.SendMessage( method, arg ); }
        public void BroadcastMessage( string method ) { m_GameObject.BroadcastMessage( method ); }
        public void BroadcastMessage( string method, object arg ) { m_GameObject.BroadcastMessage( method, arg ); }

        public Camera camera { get { return GetComponent<Camera>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        internal Component CloneFor( GameObject go )
        {
            Component c = (Component)MemberwiseClone();
            c.m_GameObject = go;
            c.m_State = 0;
            if( c is MonoBehaviour )
                ( (MonoBehaviour)c ).m_Started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        private bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if( m_Enabled == value )
                    return;
                m_Enabled = value;
                if( m_State == 2 && gameObject.activeInHierarchy && gameObject.m_Live )
                    Engine.Call( this, value ? "OnEnable" : "OnDisable" );
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;

        public static void print( object message ) { Debug.Log( message ); }

        public void Invoke( string method, float time ) { Engine.s_Invokes.Add( new Engine.Invocation( this, method, Time.s_Time + time, -1 ) ); }

        public void InvokeRepeating( string method, float time, float rate ) { Engine.s_Invokes.Add( new Engine.Invocation( this, method, Time.s_Time + time, rate ) ); }

        public void CancelInvoke() { Engine.s_Invokes.RemoveAll( i => i.owner == this ); }

        public void CancelInvoke( string method ) { Engine.s_Invokes.RemoveAll( i => i.owner == this && i.method == method ); }

        /// <summary>Runs to its first yield now, then one step a frame after Update.</summary>
        public Coroutine StartCoroutine( IEnumerator routine )
        {
            // The coroutine starts even when the GameObject is inactive, unlike Unity, which
            // refuses to start a coroutine on an inactive GameObject.
            Coroutine co = new Coroutine( this, routine );
            if( routine.MoveNext() )
                Engine.s_Coroutines.Add( co );
            return co;
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;

        internal Coroutine( MonoBehaviour owner, IEnumerator routine ) { this.owner = owner; this.routine = routine; }
    }

    /// <summary>Position, rotation and scale; children move, turn and scale with their parent.</summary>
    public sealed class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal List<Transform> Children() { return new List<Transform>( m_Children ); }

        /// <summary>Setting the parent keeps the world position and rotation, as in Unity.</summary>
        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if( m_Parent != null )
                    m_Parent.m_Children.Remove( this );
                m_Parent = value;
                if( value != null )
                    value.m_Children.Add( this );
                position = p;
                rotation = r;
            }
        }

        public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }
        public IEnumerator GetEnumerator() { return Children().GetEnumerator(); }

        /// <summary>A direct child by name, active or not.</summary>
        public Transform Find( string n )
        {
            // Only the names of direct children are compared; unlike Unity, a path such as "a/b"
            // is not followed.
            foreach( Transform t in m_Children )
                if( t.name == n )
                    return t;
            return null;
        }

        public Vector3 lossyScale
        {
            get { return m_Parent == null ? localScale : Vector3.Scale( m_Parent.lossyScale, localScale ); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse( m_Parent.rotation ) * value; }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.TransformPoint( localPosition ); }
            set
            {
                if( m_Parent == null )
                    localPosition = value;
                else
                {
                    Vector3 s = m_Parent.lossyScale;
                    Vector3 l = Quaternion.Inverse( m_Parent.rotation ) * ( value - m_Parent.position );
                    localPosition = new Vector3( l.x / s.x, l.y / s.y, l.z / s.z );
                }
            }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler( value ); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler( value ); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint( Vector3 p ) { return position + rotation * Vector3.Scale( lossyScale, p ); }

        /// <summary>Turns about its own axes.</summary>
        public void Rotate( Vector3 eulers ) { localRotation = localRotation * Quaternion.Euler( eulers ); }
        public void Rotate( float x, float y, float z ) { Rotate( new Vector3( x, y, z ) ); }

        public void LookAt( Transform target ) { LookAt( target.position ); }
        public void LookAt( Vector3 point )
        {
            if( ( point - position ).magnitude > 1e-5f )
                rotation = Quaternion.LookRotation( point - position );
        }
    }
}
