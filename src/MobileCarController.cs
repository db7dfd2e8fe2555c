using System;
using UnityEngine;

// This class processes touches on a series of onscreen 2D "buttons".
// The values it generates can then be passed to a car component, e.g. CarController.
public class MobileCarController : CarController
{
    /// <summary>
    /// Must be assigned before any touch arrives, since every touch reads its rects and animated
    /// objects.
    /// </summary>
    public IndividualRect obj_DefineRect;

    public TouchButton throttleButton;
    public TouchButton brakeButton;
    public TouchButton handbrakeButton;
    public TouchButton gearUpButton;
    public TouchButton gearDownButton;

    protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput,
        out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear)
    {
        // reset inputs
        clutchInput = 0;
        // Every output is reset on each call, so with no touches the car gets zero steer, brake
        // and throttle rather than last frame's values.
        startEngineInput = false;
        steerInput = 0;
        throttleInput = 0;
        brakeInput = 0;
        handbrakeInput = 0;
        bool gearUpInput = false;
        bool gearDownInput = false;

        // parse all the current touches
        for (int i = 0; i < Input.touches.Length; i++)
        {
            Touch touch = Input.touches [i];

            Vector2 pos = touch.position;
            // Touch positions count y up from the bottom of the screen; flipping y lets them be
            // tested against rects measured from the top, as GUI rects are.
            pos.y = Screen.height - pos.y;

            // for each current touch (not ended or canceled)
            if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
            {
                // if it is inside one of the buttons, generate a suitable control event
                if (obj_DefineRect.Rect_Arrow_Left.Contains(pos))
                {
                    // If both arrows are held, the later touch in Input.touches wins.
                    steerInput = -1;
                }
                else if (obj_DefineRect.Rect_Arrow_Right.Contains(pos))
                {
                    steerInput = 1;
                }
                else if (obj_DefineRect.Rect_Break.Contains(pos))
                {
                    brakeInput = 1;
                }
                else if (obj_DefineRect.Rect_Acclarater.Contains(pos))
                {
                    throttleInput = 1;
                }
            }

            // Animations start once, on the frame a touch begins: the wheel turns 40 degrees about
            // z over one second, and the gear lever slides to its reverse or forward position.
            if(touch.phase == TouchPhase.Began)
            {

                if (obj_DefineRect.Rect_Arrow_Left.Contains(pos))
                {
                    iTween.RotateTo(obj_DefineRect.SteeringObject, new Vector3(0, 0, 40), 1);
                }
                else if (obj_DefineRect.Rect_Arrow_Right.Contains(pos))
                {
                    iTween.RotateTo(obj_DefineRect.SteeringObject, new Vector3(0, 0, -40), 1);
                }

                if (obj_DefineRect.Rect_Break.Contains(pos))
                { 
                    iTween.MoveTo(obj_DefineRect.GearObject, obj_DefineRect.GearObject_ReverceGearPosition.position, 1);
                }
                else if (obj_DefineRect.Rect_Acclarater.Contains(pos))
                { 
                    iTween.MoveTo(obj_DefineRect.GearObject, obj_DefineRect.GearObject_ForwardGearPosition.position, 1);
                }

            }
            else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {

                // This tests where the touch ended, so the wheel and lever return to rest only
                // when the finger lifts inside one of these rects.
                if (obj_DefineRect.Rect_Arrow_Left.Contains(pos) || obj_DefineRect.Rect_Arrow_Right.Contains(pos))
                {
                    iTween.RotateTo(obj_DefineRect.SteeringObject, new Vector3(0, 0, 0), 1);
                }

                if (obj_DefineRect.Rect_Break.Contains(pos) || obj_DefineRect.Rect_Acclarater.Contains(pos))
                { 
                    iTween.MoveTo(obj_DefineRect.GearObject, obj_DefineRect.GearObject_NutralGearPosition.position, 1);
                }

            }
        }

        // default to using the car's current gear
        targetGear = drivetrain.gear;

        // unless a gear up / down was requested
        if (gearUpInput && !gearDownInput)
        {
            // A gear change needs exactly one of up or down, so asking for both keeps the current
            // gear.
            targetGear = targetGear + 1;
        }
        else if (gearDownInput && !gearUpInput)
        {
            targetGear = targetGear - 1;
        }

        // show which buttons are active
        if (throttleButton != null && throttleButton.texture != null && throttleInput < float.Epsilon)
        {
            // The inputs here are only 0 or 1, so below float.Epsilon means the button is released
            // and is dimmed to alphaButtonReleased.
            Color nc = throttleButton.texture.color;
            nc.a = throttleButton.alphaButtonReleased;

            throttleButton.texture.color = nc;
        }

        // show which buttons are active
        if (brakeButton != null && brakeButton.texture != null && brakeInput < float.Epsilon)
        {
            Color nc = brakeButton.texture.color;
            nc.a = brakeButton.alphaButtonReleased;

            brakeButton.texture.color = nc;
        }

        // show which buttons are active
        if (handbrakeButton != null && handbrakeButton.texture != null && handbrakeInput < float.Epsilon)
        {
            Color nc = handbrakeButton.texture.color;
            nc.a = handbrakeButton.alphaButtonReleased;

            handbrakeButton.texture.color = nc;
        }

        // show which buttons are active
        if (gearUpButton != null && gearUpButton.texture != null && !gearUpInput)
        {
            Color nc = gearUpButton.texture.color;
            nc.a = gearUpButton.alphaButtonReleased;

            gearUpButton.texture.color = nc;
        }

        // show which buttons are active
        if (gearDownButton != null && gearDownButton.texture != null && !gearDownInput)
        {
            Color nc = gearDownButton.texture.color;
            nc.a = gearDownButton.alphaButtonReleased;

            gearDownButton.texture.color = nc;
        }
    }

    // This structure contains info about one onscreen button.
    [Serializable]
    public class TouchButton
    {
        // a graphical texture representation of the button, drawn at the button's screen position
        public GUITexture texture;

        // the opacity to use when touches do not overlap the button
        public float alphaButtonReleased = 0.3f;

        // the opacity to use when a touch overlaps the button
        public float alphaButtonDown = 0.2f;
    }
}
