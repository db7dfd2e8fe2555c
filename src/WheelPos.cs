/// <summary>
/// Four wheel slots: front or rear, each left or right.
/// </summary>
public enum WheelPos { FRONT_LEFT, FRONT_RIGHT, REAR_LEFT, REAR_RIGHT }
