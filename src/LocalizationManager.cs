using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Texts of the selected language (PlayerState.Instance.language; NONE means English), read from
/// Resources/Localization/NAME as lines of key, tab, text, and the fonts for each script.
/// </summary>
public class LocalizationManager {

	private static LocalizationManager instance;

	private Dictionary<string, string> textTable = new Dictionary<string, string>();
	private Language loadedLanguage = Language.NONE;

	private Font latinFont;
	private Font cyrillicFont;
	private Font logographicFont;

	public static LocalizationManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new LocalizationManager();
			}
			return instance;
		}
	}

	/// <summary>
	/// Loads the table of the given language; a literal \n in a text becomes a line break.
	/// </summary>
	public void SetLanguage(Language language) {
		if (language == Language.NONE) {
			language = Language.ENGLISH;
		}
		loadedLanguage = language;
		textTable.Clear();

		TextAsset textAsset = (TextAsset)Resources.Load("Localization/" + language.ToString());
		if (textAsset == null) {
			return;
		}
		StringReader stringReader = new StringReader(textAsset.text);
		string line;
		while ((line = stringReader.ReadLine()) != null) {
			int tabIndex = line.IndexOf('\t');
			if (tabIndex > 0) {
				textTable[line.Substring(0, tabIndex)] = line.Substring(tabIndex + 1).Replace("\\n", "\n");
			}
		}
	}

	/// <summary>
	/// Text of the key in the selected language, loading that language first if another one is
	/// loaded. A missing key gives the key itself.
	/// </summary>
	public string GetText(string key) {
		Language language = GetSelectedLanguage();
		if (language != loadedLanguage) {
			SetLanguage(language);
		}

		string text;
		return textTable.TryGetValue(key, out text) ? text : key;
	}

	public Font GetLatinFont() {
		if (latinFont == null) {
			latinFont = (Font)Resources.Load(AssetLibrary.LATIN_FONT);
		}
		return latinFont;
	}

	public Font GetCyrillicFont() {
		if (cyrillicFont == null) {
			cyrillicFont = (Font)Resources.Load(AssetLibrary.CYRILLIC_FONT);
		}
		return cyrillicFont;
	}

	public Font GetLogographicFont() {
		if (logographicFont == null) {
			logographicFont = (Font)Resources.Load(AssetLibrary.LOGOGRAPHIC_FONT);
		}
		return logographicFont;
	}

	public Font GetSelectedLanguageFont() {
		switch (GetSelectedLanguage()) {
			case Language.RUSSIAN:
				return GetCyrillicFont();
			case Language.JAPANESE:
			case Language.KOREAN:
			case Language.SIMPLIFIED_CHINESE:
			case Language.TRADITIONAL_CHINESE:
				return GetLogographicFont();
			default:
				return GetLatinFont();
		}
	}

	private Language GetSelectedLanguage() {
		return PlayerState.Instance.language == Language.NONE ? Language.ENGLISH : PlayerState.Instance.language;
	}
}
