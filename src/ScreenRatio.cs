/// <summary>
/// Three screen aspect ratios: 3:2, 4:3 and 16:9, in that order.
/// </summary>
public enum ScreenRatio {
    RATIO_3_BY_2,
    RATIO_4_BY_3,
    RATIO_16_BY_9
}
