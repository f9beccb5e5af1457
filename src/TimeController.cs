/*
 * Publishes itself as instance in Awake and returns an editor fast-forward multiplier set in the
 * scene, 1 unless changed.
 */
using UnityEngine;

public class TimeController : MonoBehaviour {

    public static TimeController instance;

    [SerializeField]
    private float editorFastForwardMultiplier = 1;

    void Awake()
    {
        instance = this;
    }

    public float GetEditorFastForwardMultiplier()
    {
        return editorFastForwardMultiplier;
    }
}
