/// <summary>
/// Language choices, numbered zero for Russian and one for English.
/// </summary>
public enum Language {
	russian = 0,
	english = 1,
}
