/*
 * Plays a clip by name from anywhere: Awake keeps the last woken store and its AudioSource in
 * statics, and Play plays the first a_Clips entry whose name matches exactly, logging when none
 * does.
 */
using UnityEngine;

/** \brief	Holds the game's AudioClips and plays them by name. */
public class AudioStore : MonoBehaviour
{
    public AudioClip[]          a_Clips;

    private static AudioStore   store       = null;
    private AudioSource         m_Source    = null;

    void Awake()
    {
        store       = this;
        m_Source    = GetComponent<AudioSource>();
    }

    public static void Play( string _name, float _volume )
    {
        for( int i=0; i<store.a_Clips.Length; i++ )
        {
            if( store.a_Clips[i].name == _name )
            {
                store.m_Source.PlayOneShot( store.a_Clips[i], _volume );
                return;
            }
        }

        St.Log( "AudioStore - no clip named "+_name );
    }
}
