using UnityEngine;

public class CYRETIXButton : MonoBehaviour
{
    public GameObject           go_Target;                  //  The gameobject to receive the OnClick message.
    public ASMBTN_AnimType      m_AnimType;                 //  The kind of BTNAnimation we want to play.
    public GameObject           go_AnimTarget;
    public bool                 b_AnimOnGO      = false;    //  Is the GameObject we want to animate?

    protected BoxCollider       m_Box       = null;         //  This component's BoxCollider.
    protected UIWidget          m_Widget    = null;         //  This component's UWidget.
    public UIWidget              m_Icon      = null;         //  This button's Icon (optional).
    public UILabel               m_Label     = null;         //  This button's label (optional).

    protected bool b_Active     = false;                    //  Toggle this button.
    private bool b_Setup    = false;

    public string               str_Command     = string.Empty;
    public string               str_SoundToPlay = string.Empty;

    public bool                 b_Unique        = true;

    void Awake()
    {
        Setup();
    }

    /** \brief	Grab all of the needed components. */
    protected virtual void Setup()
    {
        // The collider is what receives NGUI clicks, so one is added when the prefab lacks it.
        m_Box = GetComponent<BoxCollider>();

        if( m_Box == null )
            m_Box = gameObject.AddComponent<BoxCollider>();

        // Set as a trigger so the button takes clicks without any physical collision.
        m_Box.isTrigger = true;


        //
        //  Grab our widget.
        if( transform.Find( "Box" ) )
            m_Widget = transform.Find( "Box" ).GetComponent<UIWidget>();
        else
            m_Widget = GetComponent<UIWidget>();


        //
        //  If it has one, grab our widget that represents an icon.
        if( transform.Find( "Icon" ) )
            m_Icon = transform.Find( "Icon" ).GetComponent<UIWidget >();

        //
        //  If it has one, grab our label.
        if( transform.Find( "Label" ) )
            m_Label = transform.Find( "Label" ).GetComponent< UILabel>();

        Vector3     vSize   = Vector3.zero;

        // The collider matches the widget's pixel size, e.g. a 200x80 widget gives a 200x80x1 box.
        vSize.x +=  m_Widget.width;
        vSize.y +=  m_Widget.height;
        vSize.z = 1;

        m_Box.size = vSize;

        // With no target set, the widget itself is animated.
        if( go_AnimTarget == null )
            go_AnimTarget = m_Widget.gameObject;


        //  Done with setup.
        b_Setup = true;
    }

    protected void PlayClickSFX()
    {
        if( str_SoundToPlay != string.Empty )
            AudioStore.Play( str_SoundToPlay, 1f );
    }

    /** \brief	If we click this button, play an animation (optional). */
    protected virtual void OnClick()
    {
        PlayClickSFX();

        // With no animation the action fires at once; otherwise it waits for the tween to call
        // DoClickAction on this object.
        if( m_AnimType == ASMBTN_AnimType.NONE )
        {
            DoClickAction();

            return;
        }


        // This overwrites go_AnimTarget permanently, not just for this click.
        if( b_AnimOnGO )
            go_AnimTarget = gameObject;


        BTNAnimation.Play( m_AnimType, go_AnimTarget, gameObject, "DoClickAction" );
    }

    /** \brief	If we didn't play an animation, go to this function. */
    protected virtual void DoClickAction()
    {
        BM();
    }

    /** \brief	Toggle this button active/inactive. */
    public void ToggleActive( bool _b )
    {
        // Guards calls that arrive before Awake, so the collider and widget exist.
        if( !b_Setup )
            Setup();

        b_Active            = _b;
        m_Box.enabled       = _b;
        // Inactive buttons stay visible at quarter alpha but cannot be clicked.
        m_Widget.alpha      = ( _b ) ? 1 : 0.25f;
    }

    /** \brief	Send the message to our target, or send it to myself. */
    protected void BM()
    {
        if( go_Target != null )
        {
            // With no command set, the message name is this object's own name, so renaming the
            // object changes which method is called.
            if( str_Command != string.Empty )
                go_Target.SendMessage( str_Command );
            else
                go_Target.SendMessage( transform.name );
        }
        else
        {
            St.Log( gameObject.name + " can't BM without a go_Target!" );
        }
    }

    /** \brief	Toggle this button off/on. */
    public virtual void Toggle( bool _b )
    {
        m_Box   .enabled    = _b;
        GetComponent<UIPanel>().enabled   = _b;
    }
















    void Update() {}
}
