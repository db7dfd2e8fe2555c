// Stand-in for the Unity engine's value types (Vector2/3/4, Quaternion, Mathf, Rect, Bounds, Color,
// Random, Ray): the members the game's scripts and the other stand-ins call, with Unity's behaviour.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2( float x, float y ) { this.x = x; this.y = y; }

        public static implicit operator Vector2( Vector3 v ) { return new Vector2( v.x, v.y ); }
        public static implicit operator Vector3( Vector2 v ) { return new Vector3( v.x, v.y, 0 ); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero      { get { return new Vector3( 0, 0, 0 ); } }
        public static Vector3 one       { get { return new Vector3( 1, 1, 1 ); } }
        public static Vector3 forward   { get { return new Vector3( 0, 0, 1 ); } }
        public static Vector3 back      { get { return new Vector3( 0, 0, -1 ); } }
        public static Vector3 up        { get { return new Vector3( 0, 1, 0 ); } }
        public static Vector3 right     { get { return new Vector3( 1, 0, 0 ); } }

        public float magnitude { get { return (float)Math.Sqrt( x * x + y * y + z * z ); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

        public static Vector3 operator +( Vector3 a, Vector3 b ) { return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z ); }
        public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
        public static Vector3 operator -( Vector3 a ) { return new Vector3( -a.x, -a.y, -a.z ); }
        public static Vector3 operator *( Vector3 a, float d ) { return new Vector3( a.x * d, a.y * d, a.z * d ); }
        public static Vector3 operator *( float d, Vector3 a ) { return a * d; }
        public static Vector3 operator /( Vector3 a, float d ) { return new Vector3( a.x / d, a.y / d, a.z / d ); }

        public static float Dot( Vector3 a, Vector3 b ) { return a.x * b.x + a.y * b.y + a.z * b.z; }
        public static Vector3 Cross( Vector3 a, Vector3 b ) { return new Vector3( a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x ); }
        public static Vector3 Scale( Vector3 a, Vector3 b ) { return new Vector3( a.x * b.x, a.y * b.y, a.z * b.z ); }
        public static float Distance( Vector3 a, Vector3 b ) { return ( a - b ).magnitude; }
        /// <summary>
        /// Unity's Vector3.Lerp clamps t to 0..1, but this one does not, so a = 0, b = 2, t = 1.5
        /// gives 3, a point past b.
        /// </summary>
        public static Vector3 Lerp( Vector3 a, Vector3 b, float t ) { return a + ( b - a ) * t; }
        public static Vector3 Min( Vector3 a, Vector3 b ) { return new Vector3( Math.Min( a.x, b.x ), Math.Min( a.y, b.y ), Math.Min( a.z, b.z ) ); }
        public static Vector3 Max( Vector3 a, Vector3 b ) { return new Vector3( Math.Max( a.x, b.x ), Math.Max( a.y, b.y ), Math.Max( a.z, b.z ) ); }

        public override string ToString() { return "(" + x.ToString( "0.0" ) + ", " + y.ToString( "0.0" ) + ", " + z.ToString( "0.0" ) + ")"; }
    }

    public struct Vector4
    {
        public float x, y, z, w;
    }

    /// <summary>Unity's rotation: Euler angles turn about z, then x, then y.</summary>
    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion( 0, 0, 0, 1 ); } }

        static Quaternion Axis( Vector3 axis, float degrees )
        {
            double h = degrees * Math.PI / 360;
            float s = (float)Math.Sin( h );
            return new Quaternion( axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos( h ) );
        }

        public static Quaternion Euler( float x, float y, float z )
        {
            return Axis( Vector3.up, y ) * Axis( Vector3.right, x ) * Axis( Vector3.forward, z );
        }

        public static Quaternion Euler( Vector3 e ) { return Euler( e.x, e.y, e.z ); }

        public static Quaternion Inverse( Quaternion q ) { return new Quaternion( -q.x, -q.y, -q.z, q.w ); }

        public static Quaternion operator *( Quaternion a, Quaternion b )
        {
            return new Quaternion( a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                                   a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                                   a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                                   a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z );
        }

        public static Vector3 operator *( Quaternion q, Vector3 v )
        {
            Vector3 u = new Vector3( q.x, q.y, q.z );
            Vector3 t = 2 * Vector3.Cross( u, v );
            return v + q.w * t + Vector3.Cross( u, t );
        }

        /// <summary>The rotation whose forward is this direction, kept upright.</summary>
        public static Quaternion LookRotation( Vector3 forward )
        {
            Vector3 f = forward.normalized;
            float yaw = (float)( Math.Atan2( f.x, f.z ) * 180 / Math.PI );
            float pitch = (float)( -Math.Asin( Mathf.Clamp( f.y, -1, 1 ) ) * 180 / Math.PI );
            return Euler( pitch, yaw, 0 );
        }

        /// <summary>Euler angles in 0..360, in Unity's order.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 r = this * Vector3.right, u = this * Vector3.up, f = this * Vector3.forward;
                // Matrix entries m[row][col]: column 0 is r, 1 is u, 2 is f.
                float m12 = f.y;
                double ex, ey, ez;
                if( Math.Abs( m12 ) < 0.99999f )
                {
                    ex = Math.Asin( -m12 );
                    ey = Math.Atan2( f.x, f.z );
                    ez = Math.Atan2( r.y, u.y );
                }
                else
                {
                    ex = m12 < 0 ? Math.PI / 2 : -Math.PI / 2;
                    ey = Math.Atan2( -r.z, r.x );
                    ez = 0;
                }
                return new Vector3( Mathf.Repeat360( ex ), Mathf.Repeat360( ey ), Mathf.Repeat360( ez ) );
            }
        }
    }

    public static class Mathf
    {
        public static float Clamp( float v, float min, float max ) { return v < min ? min : ( v > max ? max : v ); }
        public static float Clamp01( float v ) { return Clamp( v, 0, 1 ); }
        public static float Lerp( float a, float b, float t ) { return a + ( b - a ) * Clamp01( t ); }
        public static float Min( float a, float b ) { return a < b ? a : b; }
        public static float Max( float a, float b ) { return a > b ? a : b; }
        public static float Abs( float v ) { return Math.Abs( v ); }
        public static float Sign( float v ) { return v >= 0 ? 1 : -1; }

        public static float DeltaAngle( float a, float b )
        {
            float d = ( b - a ) % 360;
            if( d > 180 ) d -= 360;
            if( d < -180 ) d += 360;
            return d;
        }

        public static float LerpAngle( float a, float b, float t ) { return a + DeltaAngle( a, b ) * Clamp01( t ); }

        internal static float Repeat360( double radians )
        {
            double d = radians * 180 / Math.PI % 360;
            if( d < 0 ) d += 360;
            if( d > 359.9995 ) d = 0;
            return (float)d;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect( float x, float y, float width, float height ) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public static Rect MinMaxRect( float xmin, float ymin, float xmax, float ymax ) { return new Rect( xmin, ymin, xmax - xmin, ymax - ymin ); }

        public float xMin { get { return x; } set { width += x - value; x = value; } }
        public float yMin { get { return y; } set { height += y - value; y = value; } }
        public float xMax { get { return x + width; } set { width = value - x; } }
        public float yMax { get { return y + height; } set { height = value - y; } }

        public bool Contains( Vector2 p ) { return p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax; }
    }

    public struct Bounds
    {
        public Vector3 center, extents;

        public Bounds( Vector3 center, Vector3 size ) { this.center = center; extents = size * 0.5f; }

        public Vector3 size { get { return extents * 2; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }

        public bool Intersects( Bounds b )
        {
            return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
        }

        /// <summary>The distance along the ray to where it enters the box, or -1.</summary>
        internal float Enter( Ray ray )
        {
            double tmin = 0, tmax = double.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for( int i = 0; i < 3; i++ )
            {
                if( Math.Abs( d[i] ) < 1e-9 )
                {
                    if( o[i] < lo[i] || o[i] > hi[i] ) return -1;
                    continue;
                }
                double t1 = ( lo[i] - o[i] ) / d[i], t2 = ( hi[i] - o[i] ) / d[i];
                tmin = Math.Max( tmin, Math.Min( t1, t2 ) );
                tmax = Math.Min( tmax, Math.Max( t1, t2 ) );
                if( tmin > tmax ) return -1;
            }
            return (float)tmin;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color( float r, float g, float b, float a = 1 ) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color( 1, 1, 1, 1 ); } }
        public static Color grey  { get { return new Color( .5f, .5f, .5f, 1 ); } }

        /// <summary>
        /// Unity compares colours approximately, as a Vector4 within a small tolerance, but here
        /// every channel must match exactly, so a computed 0.5000001 grey does not equal
        /// Color.grey.
        /// </summary>
        public static bool operator ==( Color p, Color q ) { return p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a; }
        public static bool operator !=( Color p, Color q ) { return !( p == q ); }
        public override bool Equals( object o ) { return o is Color && this == (Color)o; }
        public override int GetHashCode() { return r.GetHashCode() ^ a.GetHashCode(); }
        public override string ToString() { return "RGBA(" + r.ToString( "0.00" ) + ", " + g.ToString( "0.00" ) + ", " + b.ToString( "0.00" ) + ", " + a.ToString( "0.00" ) + ")"; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray( Vector3 origin, Vector3 direction ) { this.origin = origin; this.direction = direction.normalized; }
    }

    public static class Random
    {
        static readonly System.Random s_Rnd = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range( int min, int max ) { return max <= min ? min : s_Rnd.Next( min, max ); }
    }
}
