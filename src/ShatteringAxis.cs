/// <summary>
/// Axis along which WorldShatterController walks and compares each stage's shattering bounds.
/// </summary>
public enum ShatteringAxis {
    X_AXIS,
    Y_AXIS,
    Z_AXIS
}
