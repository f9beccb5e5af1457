/*
 * Tests the special weapon's magazine component. Build wires the scene's controllers and a weapon
 * holding a row of shell objects through reflection, calls FirstSetActiveBullets, and then runs
 * ten frames. Each test drives the magazine with SpendShot, Reload and the clip event methods. It
 * reads the result from which shell renderers are enabled, from the count TextMesh and from the
 * reserve Text. Shown turns the renderers into a string of 1s and 0s in shell order, so "111100"
 * means the last two shells are hidden. Fire spaces shots with frames so that timed shell moves
 * can finish.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Format = AnimationMagazineGeneral.MagazineFormat;

public class MagazineTests : EngineTest
{
    /// <summary>
    /// Every shell gets these as its ejection and chamber targets. The tests decide that a shell
    /// has been ejected or chambered by comparing its localPosition with them.
    /// </summary>
    static readonly Vector3 Ejection = new Vector3(0, -5, 0), Chamber = new Vector3(0, 0, 5);
    /// <summary>
    /// The sound controller is given these clips, so the manual shotgun test can compare the audio
    /// source's played list with them by reference.
    /// </summary>
    readonly AudioClip insertion = new AudioClip(), pump = new AudioClip();
    AnimationMagazineGeneral magazine;
    ShellGeneral[] shells;
    GameObject model, reloadProgress;
    Animator animator;
    Rigidbody body;
    TextMesh count;
    Text reserve;
    AudioSource audio;

    /// <summary>The scene's controllers and a special weapon's magazine, set up with its clip.</summary>
    void Build(Format format, int clipSize, int reserveAmmo, int shellCount = 0, float reloadTime = 2, params object[] options)
    {
        // All fields are set while the object is inactive and it is activated only at the end, so
        // the components see a configured state when Unity enables them.
        GameObject scene = Inactive("Scene");
        scene.AddComponent<GameController>();
        // The reserve array has two entries and the special weapon index is set to 1 below, so
        // reserveAmmo is the special weapon's reserve, which reserve.text shows.
        Set(scene.AddComponent<ShotController>(), "maxWeaponAmmo", new[] { 0, reserveAmmo });
        Set(scene.AddComponent<AvailableWeapons>(), "specialWeaponIndex", 1);
        Set(scene.AddComponent<TimeController>(), "editorFastForwardMultiplier", 2f);
        UIController ui = scene.AddComponent<UIController>();
        Set(ui, "maxWeaponAmmoText", reserve = new GameObject("Reserve").AddComponent<Text>());
        Set(ui, "fastLoaderProgress", new GameObject("FastLoader"));
        SoundController sound = scene.AddComponent<SoundController>();
        Set(sound, "audioSource", audio = scene.AddComponent<AudioSource>());
        Set(sound, "bulletInsertion", insertion);
        Set(sound, "shotgunPump", pump);
        Set(scene.AddComponent<ReloadProgressController>(), "reloadProgress", reloadProgress = new GameObject("ReloadProgress"));
        scene.AddComponent<TextController>();
        scene.SetActive(true);

        GameObject weapon = Inactive("Weapon");
        magazine = weapon.AddComponent<AnimationMagazineGeneral>();
        magazine.magazineFormat = format;
        model = new GameObject("Model");
        model.transform.parent = weapon.transform;
        GameObject parent = new GameObject("Shells");
        parent.transform.parent = weapon.transform;
        // shellCount lets a test build a different number of shell objects than the clip holds.
        // The manual shotgun builds 5 shells for a 4-round clip, and the recycling test builds 1
        // template for a 6-round clip.
        shells = new ShellGeneral[shellCount > 0 ? shellCount : clipSize];
        for (int i = 0; i < shells.Length; i++)
        {
            GameObject shell = new GameObject("Shell" + i);
            shell.transform.parent = parent.transform;
            // Shell i sits i units along x, so its x position identifies its slot. The shotgun
            // test reads x == 1 to see that shell 1 has not yet left its slot.
            shell.transform.localPosition = new Vector3(i, 0, 0);
            shell.AddComponent<MeshRenderer>();
            shells[i] = shell.AddComponent<ShellGeneral>();
            Set(shells[i], "ejectionPosition", Ejection);
            Set(shells[i], "chamberPosition", Chamber);
            Set(shells[i], "tubeSlotDistance", Vector3.forward);
        }
        Set(magazine, "magazineModel", model);
        Set(magazine, "AdditionalMagazineModels", new GameObject[0]);
        Set(magazine, "magazineEventsAnimator", animator = weapon.AddComponent<Animator>());
        Set(magazine, "magazineRigibody", body = model.AddComponent<Rigidbody>());
        Set(magazine, "ejectParent", model.transform);
        Set(magazine, "bulletsParent", parent.transform);
        Set(magazine, "bullets", shells.Select(shell => shell.gameObject).ToArray());
        Set(magazine, "currentBulletsText", count = new GameObject("Count").AddComponent<TextMesh>());
        // Options are field name and value pairs, applied after the defaults above. An odd-length
        // array would index past its end when reading the value.
        for (int i = 0; i < options.Length; i += 2)
        {
            Set(magazine, (string)options[i], options[i + 1]);
        }
        weapon.SetActive(true);
        // reloadTime passed here sets the reload animation speed: 4 gives an animator speed of
        // 0.5, and 0 gives 2/9999, as the reload tests check.
        magazine.FirstSetActiveBullets(true, true, clipSize, 1, 0.5f, reloadTime);
        // The ten frames let the magazine finish its start-up before any test asserts.
        Frames(10);
    }

    static string Shown(IEnumerable<ShellGeneral> shells)
    {
        return string.Concat(shells.Select(shell => shell.GetComponent<MeshRenderer>().enabled ? "1" : "0"));
    }

    string Shown()
    {
        return Shown(shells);
    }

    void Fire(int shots, int frames = 60)
    {
        for (int i = 0; i < shots; i++)
        {
            magazine.SpendShot();
            Frames(frames);
        }
    }

    /// <summary>
    /// The calls run in the order the clip's animation events would fire them: start, eject,
    /// refill, complete.
    /// </summary>
    void ReloadWithTheClipsEvents()
    {
        magazine.Reload();
        magazine.EjectClip();
        magazine.ReplaceShells();
        magazine.ReloadComplete();
    }

    /// <summary>
    /// Compares w and the sum of x, y and z to four decimals rather than the whole quaternion. For
    /// example, 60 degrees about forward gives w ≈ 0.866 and z ≈ 0.5.
    /// </summary>
    static void AssertRotation(float angle, Vector3 axis, Transform transform)
    {
        Quaternion expected = Quaternion.AngleAxis(angle, axis);
        Assert.Equal(expected.w, transform.localRotation.w, 4);
        Assert.Equal(expected.x + expected.y + expected.z, transform.localRotation.x + transform.localRotation.y + transform.localRotation.z, 4);
    }

    [Fact]
    public void SetUpShowsTheLoadedShellsTheCountAndTheReserve()
    {
        // A clip of 6 with a reserve of 10: all six shells shown, and both texts reflect the
        // set-up.
        Build(Format.Magazine, 6, 10);

        Assert.Equal("111111", Shown());
        Assert.True(magazine.MagazineIsActive());
        Assert.Equal("6", count.text);
        Assert.Equal("10", reserve.text);
    }

    [Theory]
    [InlineData(Format.Cylinder, "", "001111", false)]
    [InlineData(Format.Magazine, "", "111100", true)]
    [InlineData(Format.Shotgun, "", "001111", true)]
    [InlineData(Format.Custom, "", "111100", true)]
    [InlineData(Format.Custom, "spendBulletFirstToLast", "001111", true)]
    [InlineData(Format.Custom, "dontReorganizeBullets", "111100", true)]
    [InlineData(Format.Custom, "turnOffRendererSpentBullet", "111100", false)]
    public void EachFormatSpendsItsOwnShell(Format format, string option, string shown, bool ejected)
    {
        // An option is the name of a field on the magazine, set to true.
        Build(format, 6, 10, options: option == "" ? new object[0] : new object[] { option, true });

        Fire(2);

        Assert.Equal("4", count.text);
        Assert.Equal(shown, Shown());
        // Only the hidden shells are checked, picked by their index in the expected string.
        Assert.All(shells.Where((shell, i) => shown[i] == '0'), shell => Assert.Equal(ejected, shell.transform.localPosition.y == Ejection.y));
    }

    [Fact]
    public void TheCylinderTurnsAPartitionAndACustomModelTwoOnTheFirstShot()
    {
        Build(Format.Cylinder, 6, 10);
        Fire(1);
        // One shot of six turns the cylinder 360/6 = 60 degrees about forward.
        AssertRotation(60, Vector3.forward, magazine.transform);
        // Unloads the first scene so the second Build starts empty.
        EngineHost.Unload();

        GameObject rotor = new GameObject("Rotor");
        Build(Format.Custom, 6, 10, options: new object[] { "rotateModel", true, "ModelToRotate", rotor, "rotateDirection", AnimationMagazineGeneral.RotateDirection.Up });
        Fire(1);
        // The custom model turns 120 degrees on the first shot and reaches 180 after the second,
        // so later shots add 60 each.
        AssertRotation(120, Vector3.up, rotor.transform);
        Fire(1);
        AssertRotation(180, Vector3.up, rotor.transform);
    }

    [Fact]
    public void TheShotgunLoadsTheNextShellAfterItsDelay()
    {
        Build(Format.Shotgun, 3, 10);
        // Fifteen frames after the shot, the next shell is still at its slot's x of 1. Thirty
        // frames later it has reached the chamber's z.
        Fire(1, 15);
        Assert.Equal(1f, shells[1].transform.localPosition.x);
        Frames(30);
        Assert.Equal(Chamber.z, shells[1].transform.localPosition.z);
    }

    [Fact]
    public void RecycledShellsAreClonedAndUsedInRotation()
    {
        // A single template shell plus recycleBulletsAmount 3 yields three clones under the same
        // parent, listed in bulletsInUseSG, while the template stays hidden.
        Build(Format.Magazine, 6, 10, 1, options: new object[] { "recycleBullets", true, "recycleBulletsAmount", 3 });
        List<ShellGeneral> pool = Get<List<ShellGeneral>>(magazine, "bulletsInUseSG");

        Assert.Equal(3, pool.Count);
        Assert.All(pool, shell => Assert.Same(shells[0].transform.parent, shell.transform.parent));
        Assert.Equal("0", Shown());
        Assert.Equal("111", Shown(pool));

        // One frame per shot lets both shots land before the pool's shells come back. "001" shows
        // the first two spent, and after 120 frames all three are shown again at y 0.
        Fire(1, 1);
        Fire(1, 1);
        Assert.Equal("001", Shown(pool));
        Frames(120);
        Assert.Equal("111", Shown(pool));
        Assert.Equal(0f, pool[0].transform.localPosition.y);
    }

    [Fact]
    public void AShotAtAnEmptyMagazineChangesNothing()
    {
        // Two shots empty a 2-round clip; the third changes neither the clip nor the reserve.
        Build(Format.Magazine, 2, 10);
        Fire(2);
        Fire(1);
        Assert.Equal("0", count.text);
        Assert.Equal("00", Shown());
        Assert.Equal("10", reserve.text);
    }

    [Theory]
    [InlineData(Format.Magazine, "111000")]
    [InlineData(Format.Shotgun, "000111")]
    public void AReloadRefillsTheClipFromTheReserveUntilItIsEmpty(Format format, string partial)
    {
        // Trace: 6 minus 2 shots leaves 4. The reload takes 2 from the reserve of 4, giving 6 and
        // 2. Five shots leave 1, and the next reload can add only 2, giving 3 and a reserve of 0,
        // which sets both reload blocks.
        Build(format, 6, 4, reloadTime: 4);
        Fire(2);

        magazine.Reload();
        Assert.Equal(0.5f, animator.speed);
        Assert.Equal(AnimatorStrings.hash_t_ANIMATE, animator.triggersSet.Last());
        magazine.EjectClip();
        magazine.ReplaceShells();
        magazine.ReloadComplete();
        Assert.Equal("111111", Shown());
        Assert.Equal("6", count.text);
        Assert.Equal("2", reserve.text);

        Fire(5);
        ReloadWithTheClipsEvents();
        Assert.Equal(partial, Shown());
        // Hiding and showing the shells again keeps the partial layout rather than showing all
        // six.
        magazine.SetActiveBullets(false);
        magazine.SetActiveBullets(true);
        Frames(1);
        Assert.Equal(partial, Shown());
        Assert.Equal("3", count.text);
        Assert.Equal("0", reserve.text);
        Assert.True(Get<bool>(ShotController.instance, "blockReload"));
        Assert.True(Get<bool>(GameController.instance, "specialWeaponBlockReload"));
    }

    [Fact]
    public void AReloadTimeOfZeroStandsInAs9999()
    {
        // A reload time of 0 is replaced by 9999, so the speed is 2/9999 instead of a division by
        // zero.
        Build(Format.Magazine, 6, 4, reloadTime: 0);
        magazine.Reload();
        Assert.Equal(2f / 9999, animator.speed, 6);
    }

    [Fact]
    public void ReloadImmediateFinishesTheReloadAtOnce()
    {
        Build(Format.Cylinder, 6, 10);
        Fire(2);
        magazine.Reload();
        magazine.ReloadImmediate();

        Assert.False(magazine.GetReloading());
        Assert.Equal("111111", Shown());
        Assert.Equal("6", count.text);
        Assert.Equal("8", reserve.text);
        Assert.True(magazine.MagazineIsActive());
    }

    [Fact]
    public void TheManualShotgunPumpsEachShotAndLoadsOneShellAReload()
    {
        // A 4-round clip, a reserve of 3 and five shell objects: the first four are shown with
        // shell 2 in the chamber, and shell 4 starts hidden.
        Build(Format.ShotgunManual, 4, 3, 5, options: new object[] { "shotgunDelayBeforePump", 0.1f });
        Assert.Equal("11110", Shown());
        Assert.Equal(Chamber, shells[2].transform.localPosition);
        Assert.Equal("4", count.text);

        // A shot ejects shell 2, chambers shell 3, plays the pump then the insertion clip, and
        // sets the pump trigger last.
        Fire(1, 30);
        Assert.Equal("3", count.text);
        Assert.Equal(Ejection, shells[2].transform.localPosition);
        Assert.Equal(Chamber, shells[3].transform.localPosition);
        Assert.Equal(new[] { pump, insertion }, audio.played);
        Assert.Equal(AnimatorStrings.hash_b_Pump, animator.triggersSet.Last());

        // Each reload loads one shell: the reserve goes 3 → 2 and the count 3 → 4. The second
        // reload, with a full clip, takes nothing from the reserve.
        magazine.Reload();
        Frames(60);
        Assert.Equal("2", reserve.text);
        Assert.Equal("4", count.text);
        Assert.Equal(new Vector3(0, 0, 0), shells[4].transform.localPosition);
        magazine.Reload();
        Frames(60);
        Assert.Equal("2", reserve.text);

        // Emptying the clip leaves no shell in the chamber. The next reload loads one straight
        // into it, giving a count of 1 and a reserve of 1.
        Fire(4);
        Assert.Equal("0", count.text);
        Assert.DoesNotContain(shells, shell => shell.transform.localPosition.z == Chamber.z);
        magazine.Reload();
        Frames(60);
        Assert.Equal("1", count.text);
        Assert.Equal("1", reserve.text);
        Assert.Single(shells, shell => shell.transform.localPosition.z == Chamber.z);
    }

    [Fact]
    public void CancelReloadHidesTheMagazineAndFinishesTheCylindersTurn()
    {
        // A cancel right after a shot hides the magazine and its shells and turns off the progress
        // object. The cylinder's 60-degree turn and the count of 5 still complete over the
        // following frames.
        Build(Format.Cylinder, 6, 10);
        magazine.SpendShot();
        magazine.Reload();
        magazine.CancelReload();

        Assert.False(magazine.GetReloading());
        Assert.False(magazine.MagazineIsActive());
        Assert.Equal("000000", Shown());
        Assert.False(reloadProgress.activeSelf);
        Assert.Equal(AnimatorStrings.hash_t_CANCEL, animator.triggersSet.Last());
        Frames(30);
        AssertRotation(60, Vector3.forward, magazine.transform);
        Assert.Equal("5", count.text);
    }

    [Fact]
    public void CollectedAmmoGoesToTheReserve()
    {
        Build(Format.Magazine, 6, 10);
        // Collected ammo adds to the reserve: 10 + 5 = 15.
        magazine.CollectAmmo(5);
        Assert.Equal("15", reserve.text);
    }

    [Fact]
    public void AnEjectedClipIsFreedAndPutBack()
    {
        Build(Format.Magazine, 6, 10);
        // The model is placed at (0, 1, 0) before ejecting, and that is the position
        // ResetClipTransform restores.
        body.isKinematic = true;
        model.transform.localPosition = new Vector3(0, 1, 0);

        magazine.EjectClip();
        Assert.False(body.isKinematic);
        // Ejecting frees the rigidbody and gives it an upward speed between 2.4 and 3.
        Assert.InRange(body.velocity.y, 2.4f, 3f);

        model.transform.localPosition = new Vector3(5, 5, 5);
        magazine.ResetClipTransform();
        Assert.True(body.isKinematic);
        Assert.Equal(new Vector3(0, 1, 0), model.transform.localPosition);
    }

    [Theory]
    [InlineData(Format.Cylinder, "110000")]
    [InlineData(Format.Magazine, "000011")]
    public void ShellsAreShownAndHiddenOnRequest(Format format, string overridden)
    {
        Build(format, 6, 10);
        magazine.OverrideActiveBullets(2);
        Assert.Equal(overridden, Shown());

        magazine.SetActiveBullets(false);
        Frames(1);
        Assert.Equal("000000", Shown());
        Assert.False(magazine.MagazineIsActive());

        magazine.SetActiveBullets(true);
        Frames(1);
        Assert.Equal("111111", Shown());
        Assert.True(magazine.MagazineIsActive());

        magazine.HideBullets();
        Assert.Equal("000000", Shown());
    }

    [Fact]
    public void AMagazineShowsTheOverriddenCountWhenItHoldsFewer()
    {
        Build(Format.Magazine, 6, 10);
        Fire(2);
        // With four shells held ("111100"), overriding to 5 shows five counted from the end,
        // "011111".
        magazine.OverrideActiveBullets(5);
        Assert.Equal("011111", Shown());
    }
}
