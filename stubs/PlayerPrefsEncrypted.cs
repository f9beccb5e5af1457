// Stand-in for the game's encrypted-preferences helper, which is not part of these scripts. It
// reproduces no encryption and holds no decoder: it returns the int that PlayerPrefs holds under
// the key.
using UnityEngine;

public static class PlayerPrefsEncrypted
{
    public static int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key);
    }
}
