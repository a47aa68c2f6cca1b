/*
 * Stores a bool in PlayerPrefs as the int 1 or 0; any value other than 1 reads false.
 */
using UnityEngine;

public static class PlayerPrefsX
{
    // A missing key reads false.
    public static bool GetBool(string name)
    {
        return PlayerPrefs.GetInt(name) == 1;
    }

    public static void SetBool(string name, bool value)
    {
        PlayerPrefs.SetInt(name, value ? 1 : 0);
    }
}
