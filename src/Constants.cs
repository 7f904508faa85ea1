/*
 * Fixed values: the save's key and initial vector, and the languages the game is translated into.
 */

public static class Constants
{
    public const string Key = "Bx7rQ2mVt9LcW4pZ";
    public const string Vector = "k3NfH8sJd1YgE6uA";
    public static readonly string[] AvailableLanguages = { "en", "de" };
}
