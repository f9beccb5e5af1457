/*
 * Publishes itself as instance in Awake and carries a GameController reference for other scripts.
 */
using UnityEngine;

public class MasterController : MonoBehaviour {

    public static MasterController instance;

    public GameController GameController;

    void Awake()
    {
        instance = this;
    }
}
