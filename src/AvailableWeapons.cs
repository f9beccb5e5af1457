using UnityEngine;

public class AvailableWeapons : MonoBehaviour {

    public static AvailableWeapons instance;

    /// <summary>
    /// The equipped special weapon; 0 is none.
    /// </summary>
    [SerializeField]
    private int specialWeaponIndex;

    void Awake()
    {
        instance = this;
    }

    public int GetSpecialWeaponIndex()
    {
        return specialWeaponIndex;
    }
}
