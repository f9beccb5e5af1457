/*
 * Holds the player's lives and shields, which are set in the scene, and stores the ammo counts and
 * the shooting and reload flags that other scripts set. Awake publishes the last woken instance as
 * GameController.instance.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

    public static GameController instance;

    [SerializeField]
    private int lives;
    [SerializeField]
    private int shields;

    /// <summary>
    /// The setters below only store their argument; nothing checks its range.
    /// </summary>
    private int mainAmmo;
    private int specialAmmo;
    private int specialWeaponAmmoAvailable;
    private int bulletsRemainingTemp;
    private bool blockShooting;
    private bool specialWeaponBlockReload;
    private bool isReloading;

    void Awake()
    {
        instance = this;
    }

    public int GetLives()
    {
        return lives;
    }

    public int GetShields()
    {
        return shields;
    }

    public void SetMainAmmo(int newAmmo)
    {
        mainAmmo = newAmmo;
    }

    public void SetSpecialAmmo(int newAmmo)
    {
        specialAmmo = newAmmo;
    }

    public void SetSpecialWeaponAmmoAvailable(int newAmmo)
    {
        specialWeaponAmmoAvailable = newAmmo;
    }

    public void SetBulletsRemainingTemp(int newAmount)
    {
        bulletsRemainingTemp = newAmount;
    }

    public void SetBlockShooting(bool newState)
    {
        blockShooting = newState;
    }

    public void SetSpecialWeaponBlockReload(bool newState)
    {
        specialWeaponBlockReload = newState;
    }

    public void SetIsReloading(bool newState)
    {
        isReloading = newState;
    }
}
