// Stand-in for the Unity engine's player loop. Not part of Unity's API: the host program uses it to
// register scenes and assets, step frames and set the player's input. One frame: fixed steps with
// physics, Start, Update, Invoke, coroutines, LateUpdate, then destroys and scene loads.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Invocation
        {
            public readonly MonoBehaviour owner;
            public readonly string method;
            public double time;
            public readonly float rate;

            public Invocation( MonoBehaviour owner, string method, double time, float rate ) { this.owner = owner; this.method = method; this.time = time; this.rate = rate; }
        }

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<Object> s_Destroy = new List<Object>();
        internal static readonly List<Invocation> s_Invokes = new List<Invocation>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> s_Loads = new List<AsyncOperation>();
        static readonly Dictionary<int, Action> s_Scenes = new Dictionary<int, Action>();
        static readonly Dictionary<string, Func<Object>> s_AssetBuilders = new Dictionary<string, Func<Object>>();
        static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        internal static bool s_Building;
        static bool s_AssetMode;
        static double s_FixedAcc;

        /// <summary>Real seconds a frame lasts.</summary>
        public static float frameTime = 0.02f;

        //  The player's input, set by the host before a frame.
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_PrevKeys = new HashSet<KeyCode>();
        public static bool mouseHeld;
        internal static bool s_MouseWasHeld;
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        public static Vector3 acceleration;

        /// <summary>Empties the world: objects, timers, scenes, assets, input and prefs in memory.</summary>
        public static void Reset()
        {
            s_Objects.Clear(); s_Destroy.Clear(); s_Invokes.Clear(); s_Coroutines.Clear(); s_Loads.Clear();
            s_Scenes.Clear(); s_AssetBuilders.Clear(); s_Assets.Clear();
            keys.Clear(); s_PrevKeys.Clear(); mouseHeld = s_MouseWasHeld = false; touches = new Touch[0];
            acceleration = Vector3.zero; mousePosition = Vector3.zero;
            s_Building = s_AssetMode = false; s_FixedAcc = 0;
            Time.s_Time = 0; Time.timeScale = 1; Time.deltaTime = 0;
            Physics.s_Contacts.Clear();
            PlayerPrefs.Load( null );
        }

        /// <summary>The live objects, in the order they were made.</summary>
        public static GameObject[] Objects() { return s_Objects.ToArray(); }

        public static void RegisterScene( int index, Action build ) { s_Scenes[index] = build; }

        /// <summary>An asset for Resources.Load; it is built once and never runs itself.</summary>
        public static void RegisterAsset( string path, Func<Object> build ) { s_AssetBuilders[path] = build; }

        internal static Object LoadAsset( string path )
        {
            Object o;
            if( s_Assets.TryGetValue( path, out o ) )
                return o;
            Func<Object> build;
            if( !s_AssetBuilders.TryGetValue( path, out build ) )
                return null;
            s_AssetMode = true;
            try { o = build(); }
            finally { s_AssetMode = false; }
            s_Assets[path] = o;
            return o;
        }

        internal static void Register( GameObject go )
        {
            if( s_AssetMode )
                return;
            go.m_Live = true;
            s_Objects.Add( go );
        }

        /// <summary>Opens a scene now: the old scene's objects go, but those kept by DontDestroyOnLoad.</summary>
        public static void LoadScene( int index )
        {
            foreach( GameObject go in s_Objects.ToArray() )
                if( !go.transform.root.gameObject.m_Keep )
                    Remove( go );

            s_Building = true;
            try { s_Scenes[index](); }
            finally { s_Building = false; }
            WakeAll( s_Objects.ToArray() );
        }

        static void WakeAll( IEnumerable<GameObject> objects )
        {
            foreach( GameObject go in objects )
                if( go.activeInHierarchy && !go.m_Destroyed )
                    foreach( Component c in go.m_Comps.ToArray() )
                        Wake( c );
        }

        internal static void Wake( Component c )
        {
            if( c.m_State != 0 )
                return;
            c.m_State = 1;
            Call( c, "Awake" );
            c.m_State = 2;
            Behaviour b = c as Behaviour;
            if( b != null && b.enabled && c.gameObject.activeInHierarchy )
                Call( c, "OnEnable" );
        }

        internal static void ActiveChanged( GameObject go, bool active )
        {
            if( !go.m_Live || s_Building )
                return;
            foreach( Component c in go.m_Comps.ToArray() )
            {
                if( active && c.m_State == 0 )
                    Wake( c );
                else if( c is Behaviour && ( (Behaviour)c ).enabled && c.m_State == 2 )
                    Call( c, active ? "OnEnable" : "OnDisable" );
            }
            foreach( Transform child in go.transform.Children() )
                if( child.gameObject.m_Active )
                    ActiveChanged( child.gameObject, active );
        }

        /// <summary>
        /// Objects leave here with no OnDisable or OnDestroy call; Unity calls OnDestroy on objects
        /// destroyed or unloaded with a scene, and OnDisable on the enabled ones.
        /// </summary>
        static void Remove( GameObject go )
        {
            foreach( Transform child in go.transform.Children() )
                Remove( child.gameObject );
            go.m_Destroyed = true;
            foreach( Component c in go.m_Comps )
                c.m_Destroyed = true;
            s_Objects.Remove( go );
        }

        internal static Object Clone( Object original )
        {
            GameObject src = original as GameObject ?? ( (Component)original ).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool building = s_Building;
            s_Building = true;
            GameObject root = CloneTree( src, null, map );
            s_Building = building;
            root.name = src.name + "(Clone)";

            //  References inside the copied hierarchy point at the copies.
            foreach( KeyValuePair<Object, Object> pair in map )
            {
                if( !( pair.Value is Component ) || pair.Value is Transform )
                    continue;
                for( Type t = pair.Value.GetType(); t != typeof( Component ); t = t.BaseType )
                    foreach( FieldInfo f in t.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
                    {
                        Object v = f.GetValue( pair.Value ) as Object;
                        Object copy;
                        if( !ReferenceEquals( v, null ) && map.TryGetValue( v, out copy ) )
                            f.SetValue( pair.Value, copy );
                    }
            }

            if( !s_Building )
            {
                List<GameObject> tree = new List<GameObject>();
                foreach( Object o in map.Values )
                    if( o is GameObject )
                        tree.Add( (GameObject)o );
                WakeAll( tree );
            }
            return map[original];
        }

        static GameObject CloneTree( GameObject s, Transform parent, Dictionary<Object, Object> map )
        {
            GameObject d = new GameObject( s.name );
            d.tag = s.tag;
            d.m_Active = s.m_Active;
            Transform t = d.transform;
            t.localPosition = s.transform.localPosition;
            t.localRotation = s.transform.localRotation;
            t.localScale = s.transform.localScale;
            t.m_Parent = parent;
            if( parent != null )
                parent.m_Children.Add( t );
            map[s] = d;
            map[s.transform] = t;
            foreach( Component c in s.m_Comps )
            {
                if( c is Transform )
                    continue;
                Component copy = c.CloneFor( d );
                d.m_Comps.Add( copy );
                map[c] = copy;
            }
            foreach( Transform child in s.transform.Children() )
                CloneTree( child.gameObject, t, map );
            return d;
        }

        /// <summary>The script method a message reaches: its own, or a base class's, public or private.</summary>
        static MethodInfo Method( Type type, string name, bool hasArg )
        {
            string key = type.FullName + "." + name + hasArg;
            MethodInfo found;
            if( s_Methods.TryGetValue( key, out found ) )
                return found;
            for( Type t = type; t != null && t.Assembly != typeof( Engine ).Assembly && found == null; t = t.BaseType )
            {
                MethodInfo none = null;
                foreach( MethodInfo m in t.GetMethods( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
                {
                    if( m.Name != name )
                        continue;
                    int n = m.GetParameters().Length;
                    if( n == 1 && hasArg )
                        found = m;
                    else if( n == 0 )
                        none = m;
                }
                if( found == null )
                    found = none;
            }
            s_Methods[key] = found;
            return found;
        }

        /// <summary>Calls a message on one component; false when it has no such method.</summary>
        internal static bool Call( Component c, string name, object arg = null, bool hasArg = false )
        {
            MethodInfo m = Method( c.GetType(), name, hasArg );
            if( m == null )
                return false;
            try
            {
                m.Invoke( c, m.GetParameters().Length == 1 ? new object[] { arg } : null );
            }
            catch( TargetInvocationException e )
            {
                Debug.LogException( e.InnerException );
            }
            return true;
        }

        internal static void Send( GameObject go, string name, object arg, bool hasArg, bool require )
        {
            if( !go.activeInHierarchy )
                return;
            bool any = false;
            foreach( Component c in go.m_Comps.ToArray() )
                if( c is MonoBehaviour && !c.m_Destroyed )
                    any |= Call( c, name, arg, hasArg );
            if( !any && require )
                Debug.Log( "SendMessage " + name + " has no receiver!" );
        }

        static void CallAll( string name, bool started )
        {
            foreach( GameObject go in s_Objects.ToArray() )
            {
                if( go.m_Destroyed || !go.activeInHierarchy )
                    continue;
                foreach( Component c in go.m_Comps.ToArray() )
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if( mb == null || !mb.enabled || mb.m_Destroyed || mb.m_State != 2 || !go.activeInHierarchy )
                        continue;
                    if( !started )
                    {
                        if( mb.m_Started )
                            continue;
                        mb.m_Started = true;
                    }
                    else if( !mb.m_Started )
                        continue;
                    Call( mb, name );
                }
            }
        }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            // Every frame lasts frameTime however long it takes to run, where Unity measures the
            // real time between frames; at 0.02 and timeScale 1 each frame gets one FixedUpdate,
            // at timeScale 0.5 one every second frame.
            float dt = frameTime * Time.timeScale;
            s_FixedAcc += dt;
            while( s_FixedAcc >= Time.fixedDeltaTime - 1e-7 )
            {
                s_FixedAcc -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                CallAll( "FixedUpdate", true );
                Physics.Step( Time.fixedDeltaTime );
            }
            Time.deltaTime = dt;
            Time.s_Time += dt;

            CallAll( "Start", false );
            CallAll( "Update", true );

            //  Invoke and InvokeRepeating, on scaled time.
            List<Invocation> due = s_Invokes.FindAll( i => i.time <= Time.s_Time + 1e-6 );
            due.Sort( ( a, b ) => a.time.CompareTo( b.time ) );
            foreach( Invocation i in due )
            {
                if( !s_Invokes.Contains( i ) )
                    continue;
                if( i.rate > 0 )
                    i.time += i.rate;
                else
                    s_Invokes.Remove( i );
                if( i.owner )
                    Call( i.owner, i.method );
            }

            // Each coroutine advances one step per frame whatever it yielded; Unity waits out a
            // WaitForSeconds or a nested coroutine before resuming.
            foreach( Coroutine co in s_Coroutines.ToArray() )
                if( !co.owner || !co.owner.gameObject.activeInHierarchy || !co.routine.MoveNext() )
                    s_Coroutines.Remove( co );

            CallAll( "LateUpdate", true );

            foreach( Object o in s_Destroy.ToArray() )
            {
                if( o is GameObject )
                {
                    GameObject go = (GameObject)o;
                    if( go.transform.m_Parent != null )
                        go.transform.m_Parent.m_Children.Remove( go.transform );
                    Remove( go );
                }
                else if( o is Component )
                {
                    ( (Component)o ).gameObject.m_Comps.Remove( (Component)o );
                    // A destroyed component likewise gets no OnDisable or OnDestroy here, unlike
                    // Unity.
                    o.m_Destroyed = true;
                }
            }
            s_Destroy.Clear();
            s_Invokes.RemoveAll( i => !i.owner );

            foreach( AsyncOperation op in s_Loads.ToArray() )
            {
                // Progress grows by frameTime per frame, so at 0.02 a load reaches 0.9 after
                // roughly 45 frames; Unity's pace depends on the scene being loaded.
                op.progress = Math.Min( 0.9f, op.progress + frameTime );    //  About a second.
                if( op.progress >= 0.9f && op.allowSceneActivation )
                {
                    s_Loads.Remove( op );
                    LoadScene( op.m_Scene );
                    op.progress = 1;
                    op.isDone = true;
                }
            }

            s_PrevKeys.Clear();
            s_PrevKeys.UnionWith( keys );
            s_MouseWasHeld = mouseHeld;
        }

        /// <summary>Runs frames for this many real seconds.</summary>
        public static void Run( float seconds )
        {
            int frames = (int)Math.Round( seconds / frameTime );
            for( int i = 0; i < frames; i++ )
                Step();
        }
    }
}
