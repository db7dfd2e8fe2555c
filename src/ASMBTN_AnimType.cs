/// <summary>
/// Chooses a button's animation: none, a touch bounce, or a left or right bounce.
/// </summary>
public enum ASMBTN_AnimType { NONE, TOUCH_BOUNCE, LEFT_BOUNCE, RIGHT_BOUNCE }
