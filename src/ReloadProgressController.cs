/*
 * Publishes itself as instance in Awake; CancelReload hides the reload progress object, which must
 * already be assigned.
 */
using UnityEngine;

public class ReloadProgressController : MonoBehaviour {

    public static ReloadProgressController instance;

    [SerializeField]
    private GameObject reloadProgress;

    void Awake()
    {
        instance = this;
    }

    public void CancelReload()
    {
        reloadProgress.SetActive(false);
    }
}
