/// <summary>
/// Shadow quality levels, ordered from LOW at zero to HIGH.
/// </summary>
public enum ShadowResolution {
    LOW,
    MEDIUM,
    HIGH
}
