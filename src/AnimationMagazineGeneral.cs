/*
 * Keeps a weapon's magazine visuals and ammo counts in step: which shell objects show, how a
 * cylinder or custom model turns, and how a manual shotgun feeds its tube and chamber.
 * FirstSetActiveBullets builds the shell lists and reports a full clip. Then SpendShot runs once
 * per shot, Reload and ReloadMagazineAnimations stage a new count in bulletsRemainingTemp, and
 * ReloadComplete commits it to GameController. CancelReload stops every coroutine and hides shells
 * mid-reload, and ReloadImmediate runs cancel, replace and complete in that order. The counters i,
 * j and intTemp are fields that all methods and coroutines share, and the visibility coroutines
 * wait on weaponIsSet before acting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimationMagazineGeneral : MonoBehaviour
{
    /// <summary>
    /// Chooses the branch in nearly every switch below; nothing in this component assigns it.
    /// </summary>
    [SerializeField]
    public MagazineFormat magazineFormat;
    [SerializeField]
    private GameObject magazineModel;
    /// <summary>
    /// Shown and hidden together with magazineModel in SetMagazineModelActive, though
    /// MagazineIsActive reads only magazineModel.
    /// </summary>
    [SerializeField]
    private GameObject[] AdditionalMagazineModels;
    [SerializeField]
    private Animator magazineEventsAnimator;
    /// <summary>
    /// Optional; when set, EjectClip throws it with an impulse and CancelReloadAnimation puts it
    /// back through ResetClipTransform.
    /// </summary>
    [SerializeField]
    private Rigidbody magazineRigibody;
    /// <summary>
    /// EjectClip saves this transform's local pose and ResetClipTransform restores it.
    /// </summary>
    [SerializeField]
    private Transform ejectParent;
    /// <summary>
    /// Parent of the clones made from bullets[0] when recycleBullets is on.
    /// </summary>
    [SerializeField]
    private Transform bulletsParent;
    [SerializeField]
    private GameObject BulletsFather;
    /// <summary>
    /// With recycleBullets only bullets[0] is used, as a template; otherwise every element is
    /// tracked in array order, and the spend and show loops rely on that index order.
    /// </summary>
    [SerializeField]
    private GameObject[] bullets;
    [SerializeField]
    private bool recycleBullets;
    /// <summary>
    /// Size of the clone pool; SpendRecycledBullet cycles through it round-robin, so it must be
    /// above zero when recycleBullets is on.
    /// </summary>
    [SerializeField]
    private int recycleBulletsAmount;
    /// <summary>
    /// Optional; SetWeaponAmmoText writes the loaded count here only when it is assigned.
    /// </summary>
    [SerializeField]
    private TextMesh currentBulletsText;
    /// <summary>
    /// Seconds Pump waits before it fires the pump trigger.
    /// </summary>
    [SerializeField]
    private float shotgunDelayBeforePump;


    /// <summary>
    /// Most flags below are read only in Custom branches; reloadImmediate is also set at runtime by
    /// ReloadImmediate and cleared by ReloadComplete and Pump.
    /// </summary>
    [Header("CUSTOM PROPERTIES")]
    
    [SerializeField]
    private bool rotateModel;
    [SerializeField]
    private GameObject ModelToRotate;
    [SerializeField]
    private RotateDirection rotateDirection;
    /// <summary>
    /// Checked before dontReorganizeBullets in SpendShot, so it wins when both are set.
    /// </summary>
    [SerializeField]
    private bool spendBulletFirstToLast;
    /// <summary>
    /// When set, Custom shots count down from lastBulletToSpend instead of deriving the index from
    /// bulletsRemaining.
    /// </summary>
    [SerializeField]
    private bool dontReorganizeBullets;
    /// <summary>
    /// Hides the spent Custom shell instead of calling SpendShell on it.
    /// </summary>
    [SerializeField]
    private bool turnOffRendererSpentBullet;
    [SerializeField]
    private bool resetShellsImmediateInReload;
    [SerializeField]
    private bool reloadImmediate;

    /// <summary>
    /// Used only while FirstSetActiveBullets fetches ShellGeneral components, then cleared;
    /// bulletsInUseSG keeps the components.
    /// </summary>
    private List<GameObject> bulletsInUse = new List<GameObject>();
    /// <summary>
    /// Main shell list indexed by the spend, reset and show logic. For ShotgunManual it is the pool
    /// of shells in neither tube nor chamber, and Pump appends ejected shells back onto it.
    /// </summary>
    private List<ShellGeneral> bulletsInUseSG = new List<ShellGeneral>();
    /// <summary>
    /// ShotgunManual tube. The last element is the one Pump chambers next, and element i is moved
    /// to position Count - 1 - i.
    /// </summary>
    private List<ShellGeneral> magazineList = new List<ShellGeneral>();
    /// <summary>
    /// ShotgunManual chamber; Pump and SetActiveBulletsCoroutine read only index 0.
    /// </summary>
    private List<ShellGeneral> chamberedList = new List<ShellGeneral>();

    private bool reloading;
    private bool isSpecial;
    /// <summary>
    /// bulletReadyTemp is the running round-robin counter for recycled shells, and ammoTemp is the
    /// number of shells Reload found missing from a special clip.
    /// </summary>
    private int i, j, clipSize, clips, ammoTemp, lastBulletToSpend, bulletReadyTemp;
    /// <summary>
    /// bulletsRemaining is the loaded count, bulletsRemainingTemp is the count ReloadComplete will
    /// commit, and maxWeaponAmmo is the reserve outside the clip.
    /// </summary>
    private int bulletsRemaining, bulletsRemainingTemp, bulletReady, maxWeaponAmmo;
    private float delayForShoot, delayForShootTemp, reloadTime, reloadTimeTemp;
    /// <summary>
    /// Turns per second for the rotation coroutines: 360 times 1.25 is 450 degrees a second, so a
    /// 60 degree cylinder step takes about 0.13 s.
    /// </summary>
    private float speed = 1.25f;
    /// <summary>
    /// firstPartitionAngle is added only to the first Custom shot after setup, then zeroed. With
    /// clipSize 8, the first shot turns to 90 degrees and each later shot adds 45.
    /// </summary>
    private float actualAngle, targetAngle, partitionAngle, firstPartitionAngle, actualAngleTemp, targetAngleTemp;
    /// <summary>
    /// Tells Pump it is finishing a manual reload, so Pump calls ReloadComplete instead of only
    /// clearing flags.
    /// </summary>
    private bool reloadingShotgunManual;
    private Vector3 vector3CustomDirection;
    private bool weaponIsSet;
    private Vector3 originalPosition;
    private Quaternion originalRotation;
    private int chamberedIndex, magazineListTemp, positionIndex, bulletsInUseIndex, intTemp;
    /// <summary>
    /// SpendShot sets emptyShellIsChambered so Pump ejects the fired shell. dontPump stays true
    /// while a pump runs, so a second Pump that starts in that time skips the whole cycle.
    /// </summary>
    private bool emptyShellIsChambered, dontPump;


    /// <summary>
    /// Cylinder turns this transform about its forward axis, Magazine and Shotgun drive shells
    /// through the events animator, ShotgunManual loads one shell per Reload and pumps it into the
    /// chamber, and Custom combines options from the flags above.
    /// </summary>
    public enum MagazineFormat
    {
        Cylinder,
        Magazine,
        Shotgun,
        ShotgunManual,
        Custom
    }

    /// <summary>
    /// Mapped to a unit axis for the Custom rotation in FirstSetActiveBullets.
    /// </summary>
    public enum RotateDirection
    {
        Forward,
        Back,
        Up,
        Down,
        Left,
        Right
    }

    /// <summary>
    /// Must run before the other members, since it builds the shell lists they index. It starts
    /// every weapon with a full clip (bulletsRemaining = clipSize) and leaves the shells hidden
    /// until the coroutines started here show them.
    /// </summary>
    public void FirstSetActiveBullets(bool newState, bool newIsSpecial, int newClipSize, int newClips,
        float newDelayForShoot, float newReloadTime)
    {

        isSpecial = newIsSpecial;
        clipSize = newClipSize;
        clips = newClips;
        delayForShoot = newDelayForShoot;
        reloadTime = newReloadTime;

        if (recycleBullets)
        {
            // Starting the counter at the pool size makes the first modulo land on 0; with a pool
            // of 3 the spend order is 3%3 = 0, then 1, 2, 0.
            bulletReadyTemp = recycleBulletsAmount;

            for (i = 0; i < recycleBulletsAmount; i++)
            {
                // Each clone is parented to bulletsParent; the template itself is hidden after the
                // loop.
                bulletsInUse.Add(Instantiate(bullets[0], bulletsParent));
                bulletsInUseSG.Add(bulletsInUse[i].GetComponent<ShellGeneral>());

                // All shells start hidden; SetActiveBulletsCoroutine shows the loaded ones once
                // weaponIsSet is true.
                bulletsInUseSG[i].SetMeshRenderer(false);
            }

            bullets[0].GetComponent<MeshRenderer>().enabled = false;
        }
        else
        {
            for (i = 0; i < bullets.Length; i++)
            {
                bulletsInUse.Add(bullets[i]);
                bulletsInUseSG.Add(bullets[i].GetComponent<ShellGeneral>());

                bulletsInUseSG[i].SetMeshRenderer(false);
            }
        }

        bulletsRemaining = clipSize;

        // maxWeaponAmmo is fetched only when a special weapon index above zero exists; otherwise
        // the reserve stays 0.
        if (AvailableWeapons.instance.GetSpecialWeaponIndex() > 0)
        {
            maxWeaponAmmo = ShotController.instance.GetMaxWeaponAmmo(1);
        }

        // Both this coroutine and the one SetActiveBullets starts wait for weaponIsSet, which is
        // set further down or, for ShotgunManual, at the end of FirstShotgunManualLoad.
        StartCoroutine(SetMagazineModelActiveCoroutine(newState));

        SetActiveBullets(newState);

        bulletsInUse.Clear();

        if (isSpecial)
        {
            GameController.instance.SetSpecialAmmo(bulletsRemaining);

            SetWeaponAmmoText();
        }
        else
        {
            GameController.instance.SetMainAmmo(bulletsRemaining);
        }

        switch (magazineFormat)
        {
            case MagazineFormat.Cylinder:
                // Six rounds give 60 degrees and seven give about 51.4, so the turns add up to 360.
                // clipSize must be nonzero.
                partitionAngle = (360f/clipSize);
                break;
            case MagazineFormat.ShotgunManual:
                // The tube fills over several frames, and weaponIsSet stays false until that
                // coroutine ends.
                StartCoroutine(FirstShotgunManualLoad());
                break;
            case MagazineFormat.Custom:
                if (rotateModel)
                {
                    // Same per-shot step as the cylinder; the copy in firstPartitionAngle makes
                    // the first shot turn two steps.
                    partitionAngle = (360f / clipSize);
                    firstPartitionAngle = partitionAngle;

                    switch (rotateDirection)
                    {
                        case RotateDirection.Forward:
                            vector3CustomDirection = Vector3.forward;
                            break;
                        case RotateDirection.Back:
                            vector3CustomDirection = Vector3.back;
                            break;
                        case RotateDirection.Up:
                            vector3CustomDirection = Vector3.up;
                            break;
                        case RotateDirection.Down:
                            vector3CustomDirection = Vector3.down;
                            break;
                        case RotateDirection.Left:
                            vector3CustomDirection = Vector3.left;
                            break;
                        case RotateDirection.Right:
                            vector3CustomDirection = Vector3.right;
                            break;
                    }

                }

                if (dontReorganizeBullets)
                {
                    // Spending starts at the highest shell index and counts down.
                    lastBulletToSpend = clipSize - 1;
                }
                break;
            default:
                break;
        }

        // ShotgunManual is left out because FirstShotgunManualLoad sets the flag itself when
        // loading ends.
        switch (magazineFormat)
        {
            case MagazineFormat.ShotgunManual:
                break;
            default:
                weaponIsSet = true;
                break;
        }

        if (isSpecial)
        {
            // Reports loaded plus reserve, for example 6 + 18 = 24.
            GameController.instance.SetSpecialWeaponAmmoAvailable(bulletsRemaining + maxWeaponAmmo);
        }
    }

    /// <summary>
    /// Fills the tube and chamber shell by shell and needs clipSize of at least 2 and that many
    /// pool shells. With clipSize 5, shells 0..3 go to positions 3..0, the one at position 0 is
    /// chambered, and one more pool shell enters at position 0, leaving 4 in the tube and 1
    /// chambered.
    /// </summary>
    IEnumerator FirstShotgunManualLoad()
    {
        delayForShootTemp = delayForShoot - 0.15f;

        intTemp = clipSize - 1;

        for (i = 0; i < intTemp; i++)
        {
            magazineList.Add(bulletsInUseSG[i]);
            magazineList[i].ShotgunBulletStart();

            // A frame passes between ShotgunBulletStart and the move, for each shell.
            yield return null;

            // The first shell gets the highest position index and the last gets 0.
            j = (intTemp) - 1 - i;

            magazineList[i].ShotgunBulletMoveForward(j);
        }

        bulletsInUseSG.RemoveRange(0, intTemp);

        yield return null;

        // The last tube element, at position 0, becomes the chambered shell.
        chamberedList.Add(magazineList[intTemp - 1]);
        chamberedList[0].ChamberShotgunBullet();
        magazineList.RemoveAt(intTemp - 1);

        magazineList.Add(bulletsInUseSG[0]);

        intTemp = magazineList.Count - 1;
        magazineList[intTemp].ShotgunBulletStart();

        bulletsInUseSG.RemoveAt(0);

        yield return null;
        magazineList[intTemp].ShotgunBulletMoveForward(0);

        weaponIsSet = true;
    }

    public void SetReloading(bool newState)
    {
        reloading = newState;
    }

    public bool GetReloading()
    {
        return reloading;
    }

    /// <summary>
    /// Skips the reload animation. The flag stops CancelReload from restarting the rotation
    /// coroutines. CancelReload must come first so the old shells are hidden before ReplaceShells
    /// lays out the new ones, and ReloadComplete then commits bulletsRemainingTemp, which this
    /// method does not compute itself.
    /// </summary>
    public void ReloadImmediate()
    {
        reloadImmediate = true;

        SetMagazineModelActive(true);

        switch (magazineFormat)
        {
            case MagazineFormat.Cylinder:
                break;
            case MagazineFormat.Custom:
                if (resetShellsImmediateInReload)
                {
                    for (i = 0; i < clipSize; i++)
                    {
                        bulletsInUseSG[i].Reset(0);
                    }
                }
                break;
            default:
                break;
        }

        CancelReload();
        ReplaceShells();
        ReloadComplete();
    }

    /// <summary>
    /// Stages the post-reload count for the non-manual formats; ShotgunManual counts its shells one
    /// at a time in ReloadShotgunManual instead.
    /// </summary>
    public void Reload()
    {
        switch (magazineFormat)
        {
            case MagazineFormat.Cylinder:
            case MagazineFormat.Magazine:
            case MagazineFormat.Shotgun:
            case MagazineFormat.Custom:

            bulletsRemainingTemp = bulletsRemaining;

            if (isSpecial)
            {
                // ammoTemp is the gap to a full clip and is kept for ReloadComplete to take from
                // the reserve.
                ammoTemp = (clipSize - bulletsRemainingTemp);

                // With clipSize 6, 2 loaded and a reserve of 3, the gap is 4, so the staged count
                // is 2 + 3 = 5; a reserve of 10 fills it to 6.
                if (maxWeaponAmmo >= ammoTemp)
                {
                    bulletsRemainingTemp = clipSize;
                }
                else
                {
                    bulletsRemainingTemp += maxWeaponAmmo;
                }
            }
            else
            {
                // Non-special weapons always refill to a full clip.
                bulletsRemainingTemp = clipSize;
            }

            break;
        }

        ReloadMagazineAnimations();
    }

    void ReloadMagazineAnimations()
    {
        reloadTimeTemp = reloadTime;

        // A zero or negative reload time is swapped for 9999 only while the animator speed is set,
        // giving a near-frozen animator instead of a division by zero, and the real value is
        // restored at the end.
        if (reloadTime <= 0)
        {
            reloadTime = 9999;
        }

        SetMagazineModelActive(true);

        switch (magazineFormat)
        {
            case MagazineFormat.Cylinder:
                // The cylinder turns back to its rest rotation before the reload plays, and
                // ReloadComplete later sets targetAngle to 0 to match.
                transform.localRotation = Quaternion.identity;
                reloading = true;
                
                RefreshMagazineAnimatorSpeed();
                magazineEventsAnimator.SetTrigger(AnimatorStrings.hash_t_ANIMATE);

                for (i = 0; i < clipSize; i++)
                {
                    bulletsInUseSG[i].Reset(0);
                }
                break;
            case MagazineFormat.Magazine:
                reloading = true;

                RefreshMagazineAnimatorSpeed();
                magazineEventsAnimator.SetTrigger(AnimatorStrings.hash_t_ANIMATE);

                break;
            case MagazineFormat.Shotgun:
                reloading = true;

                RefreshMagazineAnimatorSpeed();
                magazineEventsAnimator.SetTrigger(AnimatorStrings.hash_t_ANIMATE);

                break;
            case MagazineFormat.ShotgunManual:
                // Each call inserts at most one shell, and only when no insertion is running and
                // the reserve is above zero.
                if (!reloading && maxWeaponAmmo > 0)
                {
                    StopCoroutine(ReloadShotgunManual());
                    reloading = true;
                    StartCoroutine(ReloadShotgunManual());
                }
                break;
            case MagazineFormat.Custom:
                reloading = true;

                // Saved so CancelReload can put the Custom model back where it was before the
                // reload.
                actualAngleTemp = actualAngle;
                targetAngleTemp = targetAngle;

                RefreshMagazineAnimatorSpeed();
                magazineEventsAnimator.SetTrigger(AnimatorStrings.hash_t_ANIMATE);

                if (resetShellsImmediateInReload)
                {
                    for (i = 0; i < clipSize; i++)
                    {
                        bulletsInUseSG[i].Reset(0);
                    }
                }
                break;
        }

        reloadTime = reloadTimeTemp;
        // For ShotgunManual this passes whatever count was last staged, since Reload does not
        // compute one for that format.
        GameController.instance.SetBulletsRemainingTemp(bulletsRemainingTemp);
    }

    /// <summary>
    /// Speed is the fast-forward multiplier divided by reloadTime, so with multiplier 1 and
    /// reloadTime 0.5 the animator runs at double speed. The zero-time swap exists only in
    /// ReloadMagazineAnimations.
    /// </summary>
    public void RefreshMagazineAnimatorSpeed()
    {
        magazineEventsAnimator.speed = TimeController.instance.GetEditorFastForwardMultiplier()  / reloadTime;
    }

    /// <summary>
    /// Inserts one shell when the tube holds fewer than clipSize - 1. One reserve shell becomes
    /// loaded, the tube shifts forward one shell per frame, and then either a pump chambers a
    /// shell, when the chamber is empty, or the reload completes after 0.4 s.
    /// </summary>
    IEnumerator ReloadShotgunManual()
    {
        if (magazineList.Count < ((clipSize - 1)))
        {
            weaponIsSet = false;

            ShotController.instance.SetAnimationMagazineInProgress(true);

            bulletsInUseSG[0].SetMeshRenderer(true);

            magazineList.Add(bulletsInUseSG[0]);
            bulletsInUseSG.RemoveAt(0);
            bulletsRemaining++;
            maxWeaponAmmo--;
            bulletsRemainingTemp = bulletsRemaining;
            SetWeaponAmmoText();
            SoundController.instance.playBulletInsertion();

        magazineListTemp = magazineList.Count - 1;

            for (int i = 0; i < magazineList.Count; i++)
            {
                positionIndex = (magazineListTemp) - i;
                magazineList[i].ShotgunBulletMoveForward(positionIndex);

                yield return null;
            }

            // Cleared before the wait below, so another Reload call can start the next insertion
            // during it.
            reloading = false;
            

            if (chamberedList.Count > 0)
            {
                yield return CoroutineUtil.WaitForRealSeconds(0.4f);
            }

            // Pump reads this to call ReloadComplete; when the chamber is full, ReloadComplete is
            // called directly below instead.
            reloadingShotgunManual = true;

            if (chamberedList.Count == 0)
            {
                StartCoroutine(Pump());
            }
            else
            {
                ShotController.instance.SetAnimationMagazineInProgress(false);
                ReloadComplete();
            }

        }
    }

    /// <summary>
    /// Plays one pump cycle. After shotgunDelayBeforePump it fires the trigger, 0.075 s later
    /// ejects a fired shell back into the pool, and after another 0.075 s moves the last tube shell
    /// into the chamber and shifts the rest back.
    /// </summary>
    IEnumerator Pump()
    {
        if (!dontPump)
        {
            ShotController.instance.SetAnimationMagazineInProgress(true);

            reloading = true;
            dontPump = true;
            // Taken before a shell leaves the tube, so it counts the shell about to be chambered.
            bulletsRemainingTemp = magazineList.Count;

            // The pump animation plays at normal speed, not at the reload speed set through
            // RefreshMagazineAnimatorSpeed.
            magazineEventsAnimator.speed = 1f;

            yield return CoroutineUtil.WaitForRealSeconds(shotgunDelayBeforePump);

            magazineEventsAnimator.SetTrigger(AnimatorStrings.hash_b_Pump);

            yield return CoroutineUtil.WaitForRealSeconds(0.075f);

            SoundController.instance.playShotgunPump();

            if (emptyShellIsChambered)
            {
                chamberedList[0].SpendShell();
                bulletsInUseSG.Add(chamberedList[0]);
                chamberedList.RemoveAt(0);
                bulletsInUseIndex = bulletsInUseSG.Count - 1;
                // The ejected shell is reset with 0.8 and appended to the pool.
                bulletsInUseSG[bulletsInUseIndex].Reset(0.8f);
                emptyShellIsChambered = false;
            }

            yield return CoroutineUtil.WaitForRealSeconds(0.075f);

            if (magazineList.Count > 0)
            {
                chamberedIndex = magazineList.Count - 1;

                chamberedList.Add(magazineList[chamberedIndex]);
                magazineList.RemoveAt(chamberedIndex);
                chamberedList[0].ChamberShotgunBullet();

                SoundController.instance.playBulletInsertion();

                magazineListTemp = magazineList.Count - 1;

                for (i = 0; i < magazineList.Count; i++)
                {
                    positionIndex = (magazineListTemp) - i;
                    magazineList[i].ShotgunBulletMoveBackward(positionIndex);
                }
            }

            dontPump = false;
        }


        if (reloadingShotgunManual)
        {
            ReloadComplete();
            reloadingShotgunManual = false;
        }
        else
        {
            reloading = false;
            reloadImmediate = false;
        }

        ShotController.instance.SetAnimationMagazineInProgress(false);
    }

    /// <summary>
    /// Does nothing when the clip is empty. Otherwise each format picks the shell index bulletReady
    /// and animates it, then the count drops by one and the UI and recycled pool are updated.
    /// </summary>
    public void SpendShot()
    {
        if (bulletsRemaining > 0)
        {

            switch (magazineFormat)
            {
                case MagazineFormat.Cylinder:
                    actualAngle = targetAngle;
                    targetAngle += partitionAngle;

                    // Shells are fired from the low end upward: with 6 shells and 6 remaining
                    // index 0 goes first, and with 4 remaining index 2.
                    bulletReady = (bulletsInUseSG.Count - bulletsRemaining);
                    bulletsInUseSG[bulletReady].SetMeshRenderer(false);

                    StartCoroutine(CylinderAnimation());

                    break;
                case MagazineFormat.Magazine:
                    if (recycleBullets)
                    {
                        SpendRecycledBullet();
                    }
                    else
                    {
                        // Magazine fires from the top down: with 5 remaining index 4 goes first.
                        bulletReady = (bulletsRemaining - 1);
                        bulletsInUseSG[bulletReady].SpendShell();
                    }

                    break;
                case MagazineFormat.Shotgun:
                    bulletReady = (bulletsInUseSG.Count - bulletsRemaining);
                    bulletsInUseSG[bulletReady].SpendShell();

                    // The next shell is loaded only when one still remains after this shot.
                    if (bulletsRemaining > 1)
                    {
                        bulletsInUseSG[bulletReady + 1].Load(delayForShoot);
                    }


                    break;
                case MagazineFormat.ShotgunManual:
                    // Clearing dontPump first lets this pump run even if a flag was left set.
                    dontPump = false;
                    emptyShellIsChambered = true;

                    ShotController.instance.SetAnimationMagazineInProgress(true);
                    StartCoroutine(Pump());
                    break;
                case MagazineFormat.Custom:
                    if (recycleBullets)
                    {
                        SpendRecycledBullet();
                    }
                    else
                    {
                        if (spendBulletFirstToLast)
                        {
                            bulletReady = (bulletsInUseSG.Count - bulletsRemaining);
                        }
                        else if (dontReorganizeBullets)
                        {
                            bulletReady = lastBulletToSpend;
                            lastBulletToSpend--;
                        }
                        else
                        {
                            bulletReady = (bulletsRemaining - 1);
                        }

                        if (turnOffRendererSpentBullet)
                        {
                            bulletsInUseSG[bulletReady].SetMeshRenderer(false);
                        }
                        else
                        {
                            bulletsInUseSG[bulletReady].SpendShell();
                        }

                        if (rotateModel)
                        {
                            actualAngle = targetAngle;

                            // The first shot adds the extra firstPartitionAngle: with clipSize 8
                            // it aims at 90 degrees, and the next shot at 135.
                            targetAngle += partitionAngle + firstPartitionAngle;
                            firstPartitionAngle = 0;

                            StartCoroutine(CustomRotateAnimation());
                        }

                    }
                    break;
            }



            bulletsRemaining--;

            SetWeaponAmmoText();

            if (isSpecial)
            {
                GameController.instance.SetSpecialWeaponAmmoAvailable(bulletsRemaining + maxWeaponAmmo);
            }

            if (recycleBullets)
            {
                // While shells remain, the spent clone is reset with 2 for reuse; after the last
                // shot every clone is hidden and its coroutines stopped.
                if (bulletsRemaining > 0)
                {
                    bulletsInUseSG[bulletReady].Reset(2);
                }
                else
                {
                    for (i = 0; i < recycleBulletsAmount; i++)
                    {
                        bulletsInUseSG[i].SetMeshRenderer(false);
                        bulletsInUseSG[i].CallStopAllCoroutines();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Round-robin over the pool: with a pool of 3 the counter 7 gives index 1.
    /// </summary>
    void SpendRecycledBullet()
    {
        bulletReady = (bulletReadyTemp % recycleBulletsAmount);
        bulletsInUseSG[bulletReady].SpendShell();
        bulletReadyTemp++;
    }

    /// <summary>
    /// Turns this transform about its forward axis at 450 degrees a second until targetAngle is
    /// reached. A reload that starts midway stops the turn, and an overshoot snaps back to
    /// targetAngle.
    /// </summary>
    IEnumerator CylinderAnimation()
    {
        while (actualAngle < targetAngle && !reloading)
        {
            actualAngle += 360 * Time.unscaledDeltaTime * speed;
            transform.localRotation = Quaternion.AngleAxis(actualAngle, Vector3.forward);
            yield return null;
        }

        if (actualAngle > targetAngle)
        {
            transform.localRotation = Quaternion.AngleAxis(targetAngle, Vector3.forward);
        }
    }

    /// <summary>
    /// Same turn for ModelToRotate about the chosen axis, without the reload check the cylinder
    /// has.
    /// </summary>
    IEnumerator CustomRotateAnimation()
    {
        while (actualAngle < targetAngle)
        {
            actualAngle += 360 * Time.unscaledDeltaTime * speed;
            ModelToRotate.transform.localRotation = Quaternion.AngleAxis(actualAngle, vector3CustomDirection);
            yield return null;
        }

        if (actualAngle > targetAngle)
        {
            ModelToRotate.transform.localRotation = Quaternion.AngleAxis(targetAngle, vector3CustomDirection);
        }
    }

    /// <summary>
    /// Commits the staged count and clears the reload and shooting blocks. targetAngle goes back to
    /// 0, and since SpendShot copies targetAngle into actualAngle before adding a step, the next
    /// turn starts from 0.
    /// </summary>
    public void ReloadComplete()
    {
        reloading = false;
        reloadImmediate = false;
        weaponIsSet = true;

        targetAngle = 0;

        UIController.instance.SetFastLoaderProgress(false);
        GameController.instance.SetBlockShooting(false);
        ShotController.instance.SetBlockReload(false);

        SetMagazineModelActive(true);

        bulletsRemaining = bulletsRemainingTemp;


        if (isSpecial)
        {
            // With a reserve of 3 and ammoTemp 4 the reserve drops to 0. For ShotgunManual, Reload
            // never assigns ammoTemp, so it stays 0 and the reserve, already reduced per shell, is
            // left as it is.
            if (maxWeaponAmmo >= ammoTemp)
            {
                maxWeaponAmmo -= ammoTemp;
            }
            else
            {
                maxWeaponAmmo = 0;
            }

            GameController.instance.SetSpecialAmmo(bulletsRemaining);

            // An empty reserve blocks further reloads; CollectAmmo raises the reserve but does not
            // clear this block.
            if (maxWeaponAmmo == 0)
            {
                GameController.instance.SetSpecialWeaponBlockReload(true);
                ShotController.instance.SetBlockReload(true);
            }
        }
        else
        {
            GameController.instance.SetMainAmmo(bulletsRemaining);
        }

        SetWeaponAmmoText();
    }

    /// <summary>
    /// Adds to the reserve with no upper bound.
    /// </summary>
    public void CollectAmmo(int amount)
    {
        maxWeaponAmmo += amount;
        SetWeaponAmmoText();
    }

    /// <summary>
    /// Acts only during a reload. It stops every coroutine on this component, including Pump,
    /// ReloadShotgunManual and the waits on weaponIsSet, then hides the model and the shells of the
    /// current format.
    /// </summary>
    public void CancelReload()
    {
        if (reloading)
        {
            StopAllCoroutines();
            reloading = false;

            GameController.instance.SetIsReloading(false);

            SetMagazineModelActive(false);
            ReloadProgressController.instance.CancelReload();
            CancelReloadAnimation();

            switch (magazineFormat)
            {
                case MagazineFormat.Cylinder:
                    for (i = 0; i < bulletsInUseSG.Count; i++)
                    {
                        bulletsInUseSG[i].SetMeshRenderer(false);
                    }

                    if (!reloadImmediate)
                    {
                        // Finishes the interrupted turn toward targetAngle now that reloading is
                        // false.
                        StartCoroutine(CylinderAnimation());
                    }

                    break;
                case MagazineFormat.Magazine:
                    if (recycleBullets)
                    {
                        for (i = 0; i < recycleBulletsAmount; i++)
                        {
                            bulletsInUseSG[i].SetMeshRenderer(false);
                        }
                    }
                    else
                    {
                        for (i = 0; i < bulletsInUseSG.Count; i++)
                        {
                            bulletsInUseSG[i].SetMeshRenderer(false);
                        }
                    }
                    break;
                case MagazineFormat.Shotgun:
                    for (i = 0; i < bulletsInUseSG.Count; i++)
                    {
                        bulletsInUseSG[i].SetMeshRenderer(false);
                    }

                    break;
                case MagazineFormat.ShotgunManual:
                    for (i = 0; i < magazineList.Count; i++)
                    {
                        magazineList[i].SetMeshRenderer(false);
                    }
                    break;
                case MagazineFormat.Custom:
                    if (recycleBullets)
                    {
                        for (i = 0; i < recycleBulletsAmount; i++)
                        {
                            bulletsInUseSG[i].SetMeshRenderer(false);
                        }
                    }
                    else
                    {
                        for (i = 0; i < bulletsInUseSG.Count; i++)
                        {
                            bulletsInUseSG[i].SetMeshRenderer(false);
                        }

                        if (!reloadImmediate)
                        {
                            StartCoroutine(CustomRotateAnimation());
                        }

                        if (rotateModel)
                        {
                            // Restores the angles saved at the start of the Custom reload, less
                            // the pending first-shot step.
                            ModelToRotate.transform.localRotation = Quaternion.AngleAxis(actualAngleTemp, vector3CustomDirection);
                            actualAngle = actualAngleTemp;
                            targetAngle = targetAngleTemp - firstPartitionAngle;
                        }

                        if (dontReorganizeBullets)
                        {
                            // Spending resumes at the top of indices 0..bulletsRemaining - 1, the
                            // range SetActiveBulletsCoroutine shows for this mode.
                            lastBulletToSpend = bulletsRemaining - 1;
                        }
                    }

                    break;
            }
        }


    }

    public void CancelReloadAnimation()
    {
        magazineEventsAnimator.SetTrigger(AnimatorStrings.hash_t_CANCEL);

        if (magazineRigibody)
        {
            // Undoes EjectClip so the clip is kinematic and back in place.
            ResetClipTransform();
        }
    }

    /// <summary>
    /// Lays out the shells for the staged count bulletsRemainingTemp and shows the magazine model;
    /// the Cylinder case resets every shell whatever the count.
    /// </summary>
    public void ReplaceShells()
    {
        switch (magazineFormat)
        {
            case MagazineFormat.Cylinder:
                for (i = 0; i < clipSize; i++)
                {
                    bulletsInUseSG[i].Reset(0);
                }
                break;
            case MagazineFormat.Magazine:
                if (recycleBullets)
                {
                    // Recycled clones are reset only when the clip is empty, because SpendShot hid
                    // them all on the last shot.
                    if (bulletsRemaining == 0)
                    {
                        for (i = 0; i < recycleBulletsAmount; i++)
                        {
                            bulletsInUseSG[i].Reset(0);
                        }
                    }
                }
                else
                {
                    for (i = 0; i < bulletsRemainingTemp; i++)
                    {
                        bulletsInUseSG[i].Reset(0);
                    }
                }
                break;
            case MagazineFormat.Shotgun:
                for (i = 0; i < clipSize; i++)
                {
                    bulletsInUseSG[i].SetMeshRenderer(false);
                }

                // The list is rebuilt to hold every shell, and the loaded ones are the top indices.
                // Count minus bulletsRemaining is then the lowest of them, which is where
                // SpendShot fires first.
                bulletsInUseSG.Clear();

                for (i = 0; i < clipSize; i++)
                {
                    bulletsInUseSG.Add(bullets[i].GetComponent<ShellGeneral>());
                }

                // With clipSize 8 and 5 staged shells this resets indices 7 down to 3.
                for (i = (clipSize - 1); i >= (clipSize - bulletsRemainingTemp); i--)
                {
                    bulletsInUseSG[i].Reset(0);
                }
                break;
            case MagazineFormat.Custom:
                if (recycleBullets)
                {
                    if(bulletsRemaining == 0)
                    {
                        for (i = 0; i < recycleBulletsAmount; i++)
                        {
                            bulletsInUseSG[i].Reset(0);
                        }
                    }
                }
                else
                {
                    for (i = 0; i < clipSize; i++)
                    {
                        bulletsInUseSG[i].SetMeshRenderer(false);
                    }

                    if (spendBulletFirstToLast)
                    {
                        for (i = 0; i < bulletsRemainingTemp; i++)
                        {
                            bulletsInUseSG[i].Reset(0);
                        }
                    }
                    else
                    {
                        for (i = (clipSize - 1); i >= (clipSize - bulletsRemainingTemp); i--)
                        {
                            bulletsInUseSG[i].Reset(0);
                        }
                    }

                    if (dontReorganizeBullets)
                    {
                        // Spending restarts from the highest index, as at setup.
                        lastBulletToSpend = clipSize - 1;
                    }

                    if (rotateModel)
                    {
                        // The Custom model returns to 0 degrees and the double first step is armed
                        // again.
                        ModelToRotate.transform.localRotation = Quaternion.AngleAxis(0, vector3CustomDirection);

                        partitionAngle = (360f / clipSize);
                        firstPartitionAngle = partitionAngle;

                        actualAngle = 0;
                        targetAngle = 0;
                    }
                }
                break;


        }


        SetMagazineModelActive(true);
    }

    /// <summary>
    /// Waits at least one frame, then until weaponIsSet, so setup can finish first.
    /// </summary>
    IEnumerator SetMagazineModelActiveCoroutine(bool newState)
    {
        yield return null;

        while (!weaponIsSet)
        {
            yield return null;
        }

        SetMagazineModelActive(newState);
    }

    void SetMagazineModelActive(bool newState)
    {
        magazineModel.SetActive(newState);

        if (AdditionalMagazineModels.Length > 0)
        {
            for (i = 0; i < AdditionalMagazineModels.Length; i++)
            {
                AdditionalMagazineModels[i].SetActive(newState);
            }
        }
    }

    /// <summary>
    /// Tells every shell in pool, tube and chamber the new magazine state at once; the renderers
    /// change later, in SetActiveBulletsCoroutine.
    /// </summary>
    public void SetActiveBullets(bool newState)
    {
        intTemp = bulletsInUseSG.Count;

        if (intTemp > 0)
        {
            for (i = 0; i < intTemp; i++)
            {
                bulletsInUseSG[i].SetMagazineIsActive(newState);
            }
        }

        intTemp = magazineList.Count;

        if (intTemp > 0)
        {
            for (i = 0; i < intTemp; i++)
            {
                magazineList[i].SetMagazineIsActive(newState);
            }
        }

        intTemp = chamberedList.Count;

        if (intTemp > 0)
        {
            for (i = 0; i < intTemp; i++)
            {
                chamberedList[i].SetMagazineIsActive(newState);
            }
        }

        StartCoroutine(SetActiveBulletsCoroutine(newState));
    }

    /// <summary>
    /// Once weaponIsSet is true it hides every shell or shows the loaded ones for the current
    /// format, then shows or hides the model to match.
    /// </summary>
    IEnumerator SetActiveBulletsCoroutine(bool newState)
    {
        while (!weaponIsSet)
        {
            yield return null;
        }
        
        if (!newState)
        {
            HideBullets();        
        }
        else
        {
            switch (magazineFormat)
            {
                case MagazineFormat.Cylinder:
                    // Loaded cylinder shells are the top indices: with clipSize 6 and 4 remaining,
                    // indices 5 down to 2, the ones SpendShot has not yet hidden.
                    for (i = (clipSize - 1); i >= (clipSize - bulletsRemaining); i--)
                    {
                        bulletsInUseSG[i].SetMeshRenderer(newState);
                    }
                    break;
                case MagazineFormat.Magazine:
                    if (recycleBullets)
                    {
                        if (bulletsRemaining > 0)
                        {
                            for (i = 0; i < recycleBulletsAmount; i++)
                            {
                                bulletsInUseSG[i].SetMeshRenderer(newState);
                            }
                        }
                    }
                    else
                    {
                        for (i = 0; i < bulletsRemaining; i++)
                        {
                            bulletsInUseSG[i].SetMeshRenderer(newState);
                        }
                    }
                    break;
                case MagazineFormat.Shotgun:
                for (i = (clipSize - 1); i >= (clipSize - bulletsRemaining); i--)
                    {
                        bulletsInUseSG[i].SetMeshRenderer(newState);
                    }
                    break;
                case MagazineFormat.ShotgunManual:
                    // The chambered shell and the tube show, and pool shells stay hidden.
                    if (chamberedList.Count > 0)
                    {
                        chamberedList[0].SetMeshRenderer(newState);
                    }

                    intTemp = magazineList.Count;

                    for (i = 0; i < intTemp; i++)
                    {
                        magazineList[i].SetMeshRenderer(newState);
                    }

                    intTemp = bulletsInUseSG.Count;

                    for (i = 0; i < intTemp; i++)
                    {
                        bulletsInUseSG[i].SetMeshRenderer(false);
                    }

                    break;
                case MagazineFormat.Custom:
                    if (recycleBullets)
                    {
                        if (bulletsRemaining > 0)
                        {
                            for (i = 0; i < recycleBulletsAmount; i++)
                            {
                                bulletsInUseSG[i].SetMeshRenderer(newState);
                            }
                        }
                    }
                    else
                    {
                        if (spendBulletFirstToLast)
                        {
                            for (i = (clipSize - 1); i >= (clipSize - bulletsRemaining); i--)
                            {
                                bulletsInUseSG[i].SetMeshRenderer(newState);
                            }
                        }
                        else if (dontReorganizeBullets)
                        {
                            // Shows bulletsRemaining shells counting down from lastBulletToSpend:
                            // with 7 and 5 remaining, indices 7 to 3.
                            for (i = (lastBulletToSpend); i >= (lastBulletToSpend - (bulletsRemaining - 1)); i--)
                            {
                                bulletsInUseSG[i].SetMeshRenderer(newState);
                            }
                        }
                        else
                        {
                            for (i = 0; i < bulletsRemaining; i++)
                            {
                                bulletsInUseSG[i].SetMeshRenderer(newState);
                            }
                        }
                    }

                break;
            }
        }

        SetMagazineModelActive(newState);

    }

    /// <summary>
    /// The reserve text is written only for special weapons; the loaded count goes to the optional
    /// TextMesh.
    /// </summary>
    public void SetWeaponAmmoText()
    {
        if (isSpecial)
        {
            UIController.instance.SetMaxWeaponAmmoText(maxWeaponAmmo.ToString());
        }

        if (currentBulletsText != null)
        {
            TextController.instance.WriteText(currentBulletsText, bulletsRemaining.ToString());
        }
    }

    public void EjectClip()
    {
        // The pose is saved before the body goes dynamic so ResetClipTransform can restore it.
        originalPosition = ejectParent.localPosition;
        originalRotation = ejectParent.localRotation;

        if (magazineRigibody != null)
        {
            magazineRigibody.isKinematic = false;
            // The impulse is 3 units up plus a random forward amount in -2..2, all scaled by
            // 0.8..1.
            magazineRigibody.AddForce((Vector3.up * 3 + (Random.Range(-2f, 2f) * Vector3.forward)) * UnityEngine.Random.Range(0.8f, 1f), ForceMode.Impulse);
            // Each torque axis is -50000 times an integer from 1 to 99.
            magazineRigibody.AddRelativeTorque(-50000 * UnityEngine.Random.Range(1, 100), -50000 * UnityEngine.Random.Range(1, 100), -50000 * UnityEngine.Random.Range(1, 100), ForceMode.Impulse);
        }
    }

    /// <summary>
    /// Uses magazineRigibody without a null check; CancelReloadAnimation calls it only when the
    /// body is assigned.
    /// </summary>
    public void ResetClipTransform()
    {
        magazineRigibody.isKinematic = true;
        ejectParent.localPosition = originalPosition;
        ejectParent.localRotation = originalRotation;
    }

    /// <summary>
    /// Hides pool, tube and chamber shells whatever the format.
    /// </summary>
    public void HideBullets()
    {
        intTemp = bulletsInUseSG.Count;

        for (i = 0; i < intTemp; i++)
        {
            bulletsInUseSG[i].SetMeshRenderer(false);
        }

        intTemp = magazineList.Count;

        for (i = 0; i < intTemp; i++)
        {
            magazineList[i].SetMeshRenderer(false);
        }

        intTemp = chamberedList.Count;

        for (i = 0; i < intTemp; i++)
        {
            chamberedList[i].SetMeshRenderer(false);
        }
    }

    /// <summary>
    /// Shows newAmmo shells in place of the current count without changing bulletsRemaining;
    /// formats other than Cylinder and Magazine are left as they are.
    /// </summary>
    public void OverrideActiveBullets(int newAmmo)
    {
        switch (magazineFormat)
        {
            case MagazineFormat.Cylinder:
                for (i = (clipSize - 1); i >= (clipSize - bulletsRemaining); i--)
                {
                    bulletsInUseSG[i].SetMeshRenderer(false);
                }

                for (i = 0; i < newAmmo; i++)
                {
                    bulletsInUseSG[i].SetMeshRenderer(true);
                }

                break;
            case MagazineFormat.Magazine:
                for (i = 0; i < bulletsRemaining; i++)
                        {
                            bulletsInUseSG[i].SetMeshRenderer(false);
                        }

                // With clipSize 10 and newAmmo 3, indices 9, 8 and 7 show and move to the ejection
                // position.
                for (i = (clipSize - 1); i >= (clipSize - newAmmo); i--)
                {
                    bulletsInUseSG[i].SetMeshRenderer(true);
                    bulletsInUseSG[i].SetShellToEjectionPosition();
                }
                break;
        }
    }

    /// <summary>
    /// Reflects only magazineModel's own active flag, not the additional models.
    /// </summary>
    public bool MagazineIsActive()
    {
        return magazineModel.activeSelf;
    }
}
