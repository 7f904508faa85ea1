/*
 * The game's texts in each of Constants.AvailableLanguages, looked up by key in the language that
 * the settings name.
 */
using System.Collections.Generic;

public static class Translatable
{
    //Attributes
    static Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>
    {
        { "en", new Dictionary<string, string> { { "Common.TankFullNotification", "Your tank is full again!" } } },
        { "de", new Dictionary<string, string> { { "Common.TankFullNotification", "Dein Tank ist wieder voll!" } } }
    };

    //Methods
    /// <summary>
    /// English is used when no language is set or the one set is not supported.
    /// </summary>
    public static string GetTranslation(string key, bool upperCase)
    {
        string language = BellariaUtils.GetLanguageString();

        if (!BellariaUtils.IsLanguageSupported(language))
        {
            language = "en";
        }

        string result = texts[language][key];

        if (upperCase)
        {
            result = result.ToUpper();
        }

        return result;
    }
}
