/*
 * Plays a short iTween bounce on anim_target, and when it ends iTween calls _functionName on
 * cb_target. TOUCH_BOUNCE grows the object from 75% of its scale back to full. The left and right
 * bounces slide it in from a quarter of its UIWidget width to that side. Any other type, NONE
 * included, plays nothing and never makes the callback, so callers must run the action themselves,
 * as CYRETIXButton does.
 */
using UnityEngine;



public class BTNAnimation
{
    public static void Play( ASMBTN_AnimType _animtype, GameObject anim_target, GameObject cb_target, string _functionName  )
    {
        switch( _animtype )
        {
        case ASMBTN_AnimType.TOUCH_BOUNCE:
            iTween.ScaleFrom(   anim_target,
                                iTween.Hash(    "x", anim_target.transform.localScale.x * .75f,
                                                "y", anim_target.transform.localScale.y * .75f,
                                                "time", .45f,
                                                "easetype", iTween.EaseType.easeOutBounce,
                                                "oncompletetarget", cb_target,
                                                "oncomplete", _functionName ) );
            break;

        case ASMBTN_AnimType.LEFT_BOUNCE:
            iTween.MoveFrom(    anim_target,
                                iTween.Hash(    "x", anim_target.transform.localPosition.x  - (anim_target.GetComponent<UIWidget>().width*0.25f),
                                                "isLocal",true,
                                                "time", .45f,
                                                "easetype", iTween.EaseType.easeOutBounce,
                                                "oncompletetarget", cb_target,
                                                "oncomplete", _functionName ) );
            break;

        case ASMBTN_AnimType.RIGHT_BOUNCE:
            iTween.MoveFrom(    anim_target,
                                iTween.Hash(    "x", anim_target.transform.localPosition.x  + (anim_target.GetComponent<UIWidget>().width*0.25f),
                                                "isLocal",true,
                                                "time", .45f,
                                                "easetype", iTween.EaseType.easeOutBounce,
                                                "oncompletetarget", cb_target,
                                                "oncomplete", _functionName ) );
            break;
        }
    }
}
