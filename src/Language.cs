/// <summary>
/// Languages, with NONE as the zero value ahead of twelve named languages.
/// </summary>
public enum Language {
    NONE,
    ENGLISH,
    GERMAN,
    DUTCH,
    FRENCH,
    ITALIAN,
    SPANISH,
    BRAZILIAN_PORTUGUESE,
    RUSSIAN,
    JAPANESE,
    KOREAN,
	SIMPLIFIED_CHINESE,
	TRADITIONAL_CHINESE
}
