using UnityEngine;

public class ShotController : MonoBehaviour {

    public static ShotController instance;

    /// <summary>
    /// The reserve ammo of the weapon in each slot; slot 1 is the special weapon.
    /// </summary>
    [SerializeField]
    private int[] maxWeaponAmmo;

    private bool animationMagazineInProgress;
    private bool blockReload;

    void Awake()
    {
        instance = this;
    }

    public int GetMaxWeaponAmmo(int slot)
    {
        return maxWeaponAmmo[slot];
    }

    public void SetAnimationMagazineInProgress(bool newState)
    {
        animationMagazineInProgress = newState;
    }

    public void SetBlockReload(bool newState)
    {
        blockReload = newState;
    }
}
