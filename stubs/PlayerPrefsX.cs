// Replacement for the PlayerPrefsX helper script, written from its callers: a bool kept in
// PlayerPrefs as the int 1 or 0.
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool GetBool(string name)
    {
        return PlayerPrefs.GetInt(name) == 1;
    }

    public static void SetBool(string name, bool value)
    {
        PlayerPrefs.SetInt(name, value ? 1 : 0);
    }
}
