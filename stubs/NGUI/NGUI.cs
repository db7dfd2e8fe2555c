// Stand-in for NGUI: the widgets the scripts set (size, alpha, colour, text, texture, sprite), the
// panel, and the event camera that turns a press and a release on a widget's collider into
// OnPress(true), OnPress(false) and OnClick. No renderer.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int      width   = 100;
    public int      height  = 100;
    public Color    color   = Color.white;

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UISprite : UIWidget
{
    public string spriteName = string.Empty;
}

public class UIPanel : MonoBehaviour
{
}

/// <summary>
/// Sits on the UI's camera. Its Update must run before the widgets' scripts, as NGUI's does, so the
/// scene creates it first.
/// </summary>
public class UICamera : MonoBehaviour
{
    private GameObject go_Pressed = null;

    GameObject Hit()
    {
        RaycastHit hit;
        if( Physics.Raycast( camera.ScreenPointToRay( Input.mousePosition ), out hit ) )
            return hit.collider.gameObject;
        return null;
    }

    void Update()
    {
        if( Input.GetMouseButtonDown( 0 ) )
        {
            go_Pressed = Hit();
            if( go_Pressed != null )
                go_Pressed.SendMessage( "OnPress", true, SendMessageOptions.DontRequireReceiver );
        }

        if( Input.GetMouseButtonUp( 0 ) && go_Pressed != null )
        {
            GameObject go = go_Pressed;
            go_Pressed = null;
            go.SendMessage( "OnPress", false, SendMessageOptions.DontRequireReceiver );
            if( Hit() == go )
                go.SendMessage( "OnClick", null, SendMessageOptions.DontRequireReceiver );
        }
    }
}
