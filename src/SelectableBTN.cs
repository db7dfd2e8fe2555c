/*
 * A CYRETIXButton that can be marked selected. ToggleSelected dims its icon and label to 10% alpha
 * when unselected, and a selected button ignores clicks.
 */
using UnityEngine;



public class SelectableBTN : CYRETIXButton
{
    private bool b_Selected = false;


    public void ToggleSelected( bool _b )
    {
        b_Selected  = _b;

        if( m_Icon != null )
            m_Icon.alpha = ( b_Selected ) ? 1 : .1f;

        if( m_Label != null )
            m_Label.alpha = ( b_Selected ) ? 1 : .1f;
    }

    protected override void OnClick()
    {
        if( b_Selected )
            return;

        base.OnClick();
    }
}
