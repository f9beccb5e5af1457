/*
 * Moves one shell of a magazine between fixed local positions (ejection, chamber, tube loading
 * spot, tube slots) and shows or hides its renderer. Awake caches the renderer and the start
 * position and rotation, which Reset restores after a delay. Load waits for a delay and then moves
 * the shell to the chamber. Visibility always also depends on whether the magazine is active, so
 * SetMagazineIsActive has to come before the SetMeshRenderer call it should affect. Any method
 * that touches the renderer needs Awake to have run first.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// One shell of a magazine. Positions are local to the shell's parent; tube slot n lies at
/// tubeFirstPosition + n * tubeSlotDistance, slot 0 next to the chamber.
/// </summary>
public class ShellGeneral : MonoBehaviour {

    [SerializeField]
    private Vector3 ejectionPosition;
    [SerializeField]
    private Vector3 chamberPosition;
    [SerializeField]
    private Vector3 tubeLoadingPosition;
    [SerializeField]
    private Vector3 tubeFirstPosition;
    [SerializeField]
    private Vector3 tubeSlotDistance;

    private MeshRenderer meshRenderer;
    private bool magazineIsActive = true;
    private Vector3 startPosition;
    private Quaternion startRotation;

    void Awake()
    {
        meshRenderer = GetComponent<MeshRenderer>();
        startPosition = transform.localPosition;
        startRotation = transform.localRotation;
    }

    /// <summary>
    /// A shell of a hidden magazine stays hidden.
    /// </summary>
    public void SetMeshRenderer(bool newState)
    {
        meshRenderer.enabled = newState && magazineIsActive;
    }

    public void SetMagazineIsActive(bool newState)
    {
        // This changes nothing visible by itself; the next SetMeshRenderer call applies it.
        magazineIsActive = newState;
    }

    public void SpendShell()
    {
        SetShellToEjectionPosition();
        SetMeshRenderer(false);
    }

    public void SetShellToEjectionPosition()
    {
        transform.localPosition = ejectionPosition;
    }

    public void Reset(float delay)
    {
        StartCoroutine(ResetRoutine(delay));
    }

    IEnumerator ResetRoutine(float delay)
    {
        yield return CoroutineUtil.WaitForRealSeconds(delay);
        // A pending Reset or Load still runs after the shell is spent, unless
        // CallStopAllCoroutines stops it first.
        transform.localPosition = startPosition;
        transform.localRotation = startRotation;
        SetMeshRenderer(true);
    }

    public void Load(float delay)
    {
        StartCoroutine(LoadRoutine(delay));
    }

    IEnumerator LoadRoutine(float delay)
    {
        yield return CoroutineUtil.WaitForRealSeconds(delay);
        // The shell only moves to the chamber; its visibility stays as it was.
        ChamberShotgunBullet();
    }

    public void ShotgunBulletStart()
    {
        transform.localPosition = tubeLoadingPosition;
        SetMeshRenderer(true);
    }

    public void ShotgunBulletMoveForward(int position)
    {
        // Both move methods compute the same spot; for example, position 2 gives tubeFirstPosition
        // + 2 * tubeSlotDistance.
        transform.localPosition = tubeFirstPosition + tubeSlotDistance * position;
    }

    public void ShotgunBulletMoveBackward(int position)
    {
        transform.localPosition = tubeFirstPosition + tubeSlotDistance * position;
    }

    public void ChamberShotgunBullet()
    {
        transform.localPosition = chamberPosition;
    }

    public void CallStopAllCoroutines()
    {
        // This stops only this shell's pending Reset and Load waits.
        StopAllCoroutines();
    }
}
