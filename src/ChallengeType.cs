/// <summary>
/// Kinds of challenge, numbered from zero in the order declared here.
/// </summary>
public enum ChallengeType {
    TIME,
    SUNSPHERE,
    PLANTSPORTATION,
    INJURY
}
