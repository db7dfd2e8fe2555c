using UnityEngine;
using System.Collections.Generic;

namespace CYRETIX
{
    /// <summary>
    /// Base for an ad manager; every virtual here is a no-op or returns null until a subclass
    /// overrides it.
    /// </summary>
    public class Ad_Base : MonoBehaviour
    {
        protected List< AdType>	l_AdTypes	= null;								///< What kinds of ads this manager uses.
        protected List< AdStatus> l_AdStats	= null;								///< The load status of the different AdTypes.
        protected bool				 b_BannerShown	= false;						///< Have we already shown a banner?
        protected bool				 b_ReadyToLoad	= false;						///< Are we ready to load the ads?


        /** \brief	Prepare stuff. */
        protected void PrepareStatuses()
        {
            // One status per entry of l_AdTypes, kept index-aligned with it, so l_AdTypes must be
            // set before this runs and every status starts Asleep.
            l_AdStats = new List< AdStatus>();

            for( int i=0; i<l_AdTypes.Count; i++)
            {
                l_AdStats.Add( AdStatus.Asleep );
            }
        }

        /** \brief	Update stuff. */
        protected void Update(){}



        /** \brief	Checks if we're ready to load our ads. */
        public virtual void Load(){}
        public virtual void LoadSquare(){}
        public virtual void LoadInterstitial(){}

        public virtual void TogglePosition( AdPosition _pos ) { }

        /** \brief	Gets the banner texture */
        public virtual Texture2D GetBannerTexture() { return null; }

        /** \brief	Gets the banner URL */
        public virtual string GetBannerURL() { return null; }

        /** \brief	Gets the square texture */
        public virtual Texture2D GetSquareTexture() { return null; }

        /** \brief	Gets the square URL */
        public virtual string GetSquareURL() { return null; }

        /** \brief	Toggle the banner. */
        public virtual void ToggleBanner( bool _b ){}

        /** \brief	Show the interstitial. */
        public virtual void ShowInterstitial() {}

        /** \brief	Show the square ad. */
        public virtual void ShowSquare(){}



        /** \brief	Find the index in l_AdTypes of this types */
        protected int GetAdTypeIndex( AdType _type )
        {
            for( int i = 0; i < l_AdTypes.Count; i++ )
            {
                if( l_AdTypes[i] == _type )
                    return i;
            }

            // Callers that index with this result get -1 for a type not in l_AdTypes.
            return -1;	//	Didn't find it!
        }

        /** \brief	Set the AdStatus of an AdType */
        protected void SetAdStatus( AdType _type, AdStatus _stat )
        {
            // No check for -1, so this must only be called with a type present in l_AdTypes.
            int i = GetAdTypeIndex( _type );
            l_AdStats[ i ]= _stat;
        }

        /** \brief	Is it ready to load our ads? */
        public bool IsReadyToLoad()
        {
            return b_ReadyToLoad;
        }

        /** \brief	Is it done loading out ads? */
        public bool IsDoneLoading()
        {
            // True when no type is still Loading, including when the list is empty.
            return !l_AdStats.Contains( AdStatus.Loading );
        }

        /** \brief	Does it have a banner? */
        public bool HasBanner( bool loaded=true )
        {
            if( l_AdTypes.Contains( AdType.Banner ) )
            {
                int i = GetAdTypeIndex( AdType.Banner );

                // With loaded false this only reports that the type is configured, not that it can
                // be shown.
                if( loaded )
                    return l_AdStats[ i ] == AdStatus.Loaded;
                else
                    return true;
            }

            return false;
        }

        /** \brief	Does it have an interstitial ad? */
        public bool HasInterstitial( bool loaded=true )
        {
            if( l_AdTypes.Contains( AdType.Interstitial ) )
            {
                int i = GetAdTypeIndex( AdType.Interstitial );

                if( loaded )
                    return l_AdStats[ i ] == AdStatus.Loaded;
                else
                    return true;
            }

            return false;
        }

        /** \brief	Does it have a square ad? */
        public bool HasSquare( bool loaded=true)
        {
            if( l_AdTypes.Contains( AdType.Square ) )
            {
                int i = GetAdTypeIndex( AdType.Square  );

                if( loaded )
                    return l_AdStats[ i ] == AdStatus.Loaded;
                else
                    return true;
            }

            return false;
        }


        /** \brief	Get our AdTypes. */
        public List< AdType> GetAdTypes() { return l_AdTypes; }

        /** \brief	Get our AdStatuses. */
        public List< AdStatus> GetAdStats() { return l_AdStats; }
    }
}
