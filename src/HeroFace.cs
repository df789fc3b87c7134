/// <summary>
/// Hero facial expressions, fifteen values numbered from zero in the order declared here.
/// </summary>
public enum HeroFace {
    ACTION,
    BAD_DREAM,
    CONFUSED,
    HIGH_PAIN,
    LOOK_BEHIND,
    LOOK_LEFT,
    LOOK_RIGHT,
    LOW_PAIN_LEFT,
    LOW_PAIN_RIGHT,
    MEDIUM_PAIN,
    NORMAL,
    PITIFUL,
    RUN,
    SERIOUS,
    SLEEP
}
