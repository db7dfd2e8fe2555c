/*
 * A CYRETIXButton that shows spriteNames[0] when up and spriteNames[1] when pressed, so it needs
 * at least two names. Update reverts to the up sprite when the left mouse button is released. The
 * click action runs only while the button still counts as pressed.
 */
using UnityEngine;

public class SpriteBTN : CYRETIXButton
{
    public string[] spriteNames;

    public bool b_Pressed = false;
    private UISprite m_Sprite;

    void OnEnable()
    {
        m_Sprite = GetComponent<UISprite>();
    }

    void OnPress()
    {
        if( !b_Pressed )
        {
            m_Sprite.spriteName = spriteNames[ 1 ];
            b_Pressed = true;
        }
    }

    void OnMouseUp()
    {
    }

    protected override void OnClick()
    {
        if( b_Pressed )
        {
            PlayClickSFX();

            m_Sprite.spriteName = spriteNames[ 0 ];
            b_Pressed = false;
            DoClickAction();
        }
    }

    void Update()
    {
        if( b_Pressed )
        {
            if (Input.GetMouseButtonUp (0))
            {
                b_Pressed = false;
                m_Sprite.spriteName = spriteNames[ 0 ];
            }
        }
    }
}
