/// <summary>
/// Two control schemes, a directional pad and a joystick.
/// </summary>
public enum ControlType {
    DIRECTIONAL_PAD,
    JOYSTICK
}
