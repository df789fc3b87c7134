/// <summary>
/// Two device classes, phone and tablet, with phone as zero.
/// </summary>
public enum DeviceType {
    PHONE,
    TABLET
}
