/*
 * Publishes itself as instance in Awake; it writes the ammo text and shows or hides the
 * fast-loader progress object. Both references must be assigned before these calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour {

    public static UIController instance;

    [SerializeField]
    private Text maxWeaponAmmoText;
    [SerializeField]
    private GameObject fastLoaderProgress;

    void Awake()
    {
        instance = this;
    }

    public void SetMaxWeaponAmmoText(string newText)
    {
        maxWeaponAmmoText.text = newText;
    }

    public void SetFastLoaderProgress(bool newState)
    {
        fastLoaderProgress.SetActive(newState);
    }
}
