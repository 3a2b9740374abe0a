using UnityEngine;

/// <summary>
/// Contract for supplying translated fonts, assets and strings, so callers need not know the active
/// language.
/// </summary>
public interface ILocalizedResource
{
    // returns the font needed to display the language
    Font getFont(string p_font);

    // loads a unity object.
    T LoadResource<T>(string p_path) where T : UnityEngine.Object;


    // gets a language string, given it's original index.
    string GetString(int p_string);

    /// <summary>
    /// Prepares text for display in the active language.
    /// </summary>
    string encode(string p_string);

    // Gets the language.
    string GetLanguage();

}
