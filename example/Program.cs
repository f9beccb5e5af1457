// Does the engine's part for the scripts in src/: builds the objects that the game's scenes and
// prefabs hold, sets their serialized fields, activates them, runs frames, calls what the game's
// other code and the reload clip's events call, and prints what the screen would show.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Format = AnimationMagazineGeneral.MagazineFormat;

/// <summary>
/// Main reads up to five positional arguments: language index, lives, shields, a MagazineFormat
/// name and the number of shots. The defaults are 0, 4, 3, Magazine and 2, and an example is "1 5 2
/// ShotgunManual 3". A non-numeric argument makes int.Parse throw, and an unknown format name makes
/// Enum.Parse throw, both before anything is built.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        int language = args.Length > 0 ? int.Parse(args[0]) : 0;
        int lives = args.Length > 1 ? int.Parse(args[1]) : 4;
        int shields = args.Length > 2 ? int.Parse(args[2]) : 3;
        Format format = args.Length > 3 ? Enum.Parse<Format>(args[3]) : Format.Magazine;
        int shots = args.Length > 4 ? int.Parse(args[4]) : 2;
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        PlayerPrefs.SetInt("CFG_Language", language);

        // The scene's controllers.
        GameObject scene = Inactive("Scene", null);
        // Inactive returns an inactive object, so none of the controllers added below runs Awake
        // while its fields are still unset. They all wake together when the scene is activated
        // after the labels and rows are built.
        GameController game = scene.AddComponent<GameController>();
        EngineHost.SetField(game, "lives", lives);
        EngineHost.SetField(game, "shields", shields);
        EngineHost.SetField(scene.AddComponent<MasterController>(), "GameController", game);
        // Entry 1 of maxWeaponAmmo is 10 and specialWeaponIndex is 1, so both values refer to the
        // same weapon slot; entry 0 stays 0.
        EngineHost.SetField(scene.AddComponent<ShotController>(), "maxWeaponAmmo", new[] { 0, 10 });
        EngineHost.SetField(scene.AddComponent<AvailableWeapons>(), "specialWeaponIndex", 1);
        scene.AddComponent<TimeController>();
        UIController ui = scene.AddComponent<UIController>();
        // PrintMagazine prints this Text as the reserve.
        Text reserve = new GameObject("Reserve").AddComponent<Text>();
        EngineHost.SetField(ui, "maxWeaponAmmoText", reserve);
        EngineHost.SetField(ui, "fastLoaderProgress", new GameObject("FastLoader"));
        SoundController sound = scene.AddComponent<SoundController>();
        EngineHost.SetField(sound, "audioSource", scene.AddComponent<AudioSource>());
        EngineHost.SetField(sound, "bulletInsertion", new AudioClip());
        EngineHost.SetField(sound, "shotgunPump", new AudioClip());
        EngineHost.SetField(scene.AddComponent<ReloadProgressController>(), "reloadProgress", new GameObject("ReloadProgress"));
        scene.AddComponent<TextController>();
        scene.AddComponent<LoadXmlData>();

        // Labels, the HUD rows and the menu's weapon.
        Text play = Label<Text>(XmlStrings.buttonPlay, TextController.XmlTag.mainMenu);
        // Each label gets its own inactive object, with the target component added before
        // SetTextFromXml, so the target is already there when the label wakes.
        Text back = Label<Text>(XmlStrings.buttonBack, TextController.XmlTag.settings);
        TextMesh mission = Label<TextMesh>(XmlStrings.titleMission, TextController.XmlTag.levels);
        // The row components hold their icons under fields named "Lives" and "shields", with the
        // case as given. Each row gets exactly as many icons as the game has lives or shields.
        Transform[] lifeIcons = Row<RailsSystemLives, RailsSystemLivesChild>("Lives", lives);
        Transform[] shieldIcons = Row<RailsSystemShields, RailsSystemShieldsChild>("shields", shields);
        GameObject prefab = new GameObject("Rifle");
        foreach (string part in new[] { "Body", "Scope", "Sight" })
        {
            GameObject child = new GameObject(part);
            child.transform.parent = prefab.transform;
            if (part != "Sight")
            {
                child.AddComponent<MeshRenderer>();
            }
        }
        // The holder starts inactive, so MenuInstantiateWeapons wakes only after WeaponPrefab is
        // set.
        GameObject holder = Inactive("WeaponHolder", null);
        EngineHost.SetField(holder.AddComponent<MenuInstantiateWeapons>(), "WeaponPrefab", prefab);
        holder.SetActive(true);
        // Activating the scene wakes every controller in the order it was added, and each Awake
        // publishes its static instance.
        scene.SetActive(true);
        // These frames give the rows' delayed layout and the icons' slides time to settle before
        // the positions are printed.
        Frames(300);

        Console.WriteLine("Labels: \"" + play.text + "\" (" + play.alignment + "), \"" + back.text + "\" (" + back.alignment + "), \"" + mission.text + "\" (" + mission.alignment + ")");
        // Positions are rounded because each icon closes a fixed fraction of its gap per frame and
        // never lands exactly. For four lives the tests expect -45, -15, 15 and 45 in some order.
        Console.WriteLine("Lives row x: " + string.Join(", ", lifeIcons.Select(icon => Math.Round(icon.localPosition.x, 2))));
        Console.WriteLine("Shields row x: " + string.Join(", ", shieldIcons.Select(icon => Math.Round(icon.localPosition.x, 2))));
        // GetComponentsInChildren lists the holder's own Transform first, so index 1 is the copy
        // the menu put under it.
        Transform copy = holder.GetComponentsInChildren<Transform>()[1];
        // The tests show that the copy and its rendered parts end up on layer 8, while a part
        // without a MeshRenderer, here Sight, keeps the prefab's layer.
        Console.WriteLine("Menu weapon: " + copy.name + " under " + copy.parent.name + ", layers " + string.Join(", ", copy.gameObject.GetComponentsInChildren<Transform>().Select(part => part.name + " " + part.gameObject.layer)));

        // A special weapon's magazine: the shells, the magazine model, the Animator and the count.
        int clipSize = format == Format.ShotgunManual ? 4 : 6;
        // A ShotgunManual clip holds 4 shells and every other format holds 6. The weapon starts
        // inactive, like the scene.
        GameObject weapon = Inactive("Weapon", null);
        AnimationMagazineGeneral magazine = weapon.AddComponent<AnimationMagazineGeneral>();
        magazine.magazineFormat = format;
        GameObject model = Inactive("Magazine", weapon.transform);
        model.SetActive(true);
        // ShotgunManual gets one shell object more than its clip size, for example 5 objects for
        // 4; other formats get exactly clipSize.
        GameObject[] bullets = new GameObject[format == Format.ShotgunManual ? clipSize + 1 : clipSize];
        for (int i = 0; i < bullets.Length; i++)
        {
            bullets[i] = Inactive("Shell" + i, weapon.transform);
            // Each shell sits at x = i before it wakes, so the start position ShellGeneral records
            // in Awake differs from shell to shell.
            bullets[i].transform.localPosition = new Vector3(i, 0, 0);
            // The MeshRenderer must be on the shell: ShellGeneral caches it in Awake and
            // PrintMagazine reads it.
            bullets[i].AddComponent<MeshRenderer>();
            // With tubeFirstPosition left at zero, tube slot n lies at (0, 0, n).
            EngineHost.SetField(bullets[i].AddComponent<ShellGeneral>(), "tubeSlotDistance", Vector3.forward);
            // Activating a shell under the still inactive weapon wakes nothing; the shells wake
            // together with the weapon.
            bullets[i].SetActive(true);
        }
        TextMesh count = new GameObject("Count").AddComponent<TextMesh>();
        EngineHost.SetField(magazine, "magazineModel", model);
        EngineHost.SetField(magazine, "AdditionalMagazineModels", new GameObject[0]);
        EngineHost.SetField(magazine, "magazineEventsAnimator", weapon.AddComponent<Animator>());
        EngineHost.SetField(magazine, "magazineRigibody", model.AddComponent<Rigidbody>());
        EngineHost.SetField(magazine, "ejectParent", model.transform);
        EngineHost.SetField(magazine, "bulletsParent", weapon.transform);
        EngineHost.SetField(magazine, "bullets", bullets);
        EngineHost.SetField(magazine, "currentBulletsText", count);
        EngineHost.SetField(magazine, "shotgunDelayBeforePump", 0.1f);
        // Waking goes through the weapon's own components first and its children after. So
        // AnimationMagazineGeneral runs Awake before the shells record their start positions.
        weapon.SetActive(true);

        // This is called only after activation, when the magazine and all its shells have run
        // Awake.
        magazine.FirstSetActiveBullets(true, true, clipSize, 1, 0.5f, 2f);
        Frames(60);
        PrintMagazine("set up", count, reserve, bullets);
        for (int shot = 1; shot <= shots; shot++)
        {
            // Each shot is followed by 30 frames, so coroutines it starts can advance before the
            // count is printed.
            magazine.SpendShot();
            Frames(30);
            PrintMagazine("shot " + shot, count, reserve, bullets);
        }
        if (format == Format.ShotgunManual)
        {
            // One Reload runs per missing shell, counting from the shown count: if the count reads
            // 2 with a clip size of 4, two reloads run, 60 frames apart. A count text that is not
            // a whole number makes int.Parse throw.
            for (int shell = int.Parse(count.text); shell < clipSize; shell++)
            {
                magazine.Reload();
                Frames(60);
            }
        }
        else
        {
            // Other formats get the reload clip's event calls one after another with no frame
            // between them. Any coroutine they start only moves on in the frames that follow.
            magazine.Reload();
            magazine.EjectClip();
            magazine.ReplaceShells();
            magazine.ReloadComplete();
        }
        Frames(60);
        PrintMagazine("reload", count, reserve, bullets);
    }

    /// <summary>
    /// The new object holds only a Transform, so deactivating it at once wakes nothing, and every
    /// component added later waits for SetActive(true).
    /// </summary>
    static GameObject Inactive(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.transform.parent = parent;
        return go;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.RunFrame();
        }
    }

    static T Label<T>(string key, TextController.XmlTag tag) where T : Component, new()
    {
        GameObject go = Inactive("Label", null);
        T target = go.AddComponent<T>();
        SetTextFromXml label = go.AddComponent<SetTextFromXml>();
        EngineHost.SetField(label, "xmlStringsName", key);
        EngineHost.SetField(label, "tag", tag);
        go.SetActive(true);
        return target;
    }

    static Transform[] Row<TRow, TChild>(string field, int icons) where TRow : MonoBehaviour, new() where TChild : MonoBehaviour, new()
    {
        // Each icon is parented before it gets its components, so TChild does not wake before the
        // row is active.
        GameObject row = Inactive("Row", null);
        GameObject[] children = new GameObject[icons];
        for (int i = 0; i < icons; i++)
        {
            children[i] = new GameObject("Icon" + i);
            children[i].transform.parent = row.transform;
            children[i].AddComponent<Image>();
            children[i].AddComponent<TChild>();
        }
        // The field is set before activation, so the row component already holds its icons when it
        // wakes.
        EngineHost.SetField(row.AddComponent<TRow>(), field, children);
        row.SetActive(true);
        return children.Select(child => child.transform).ToArray();
    }

    /// <summary>
    /// "Shells shown" has one digit per shell object, 1 where its MeshRenderer is enabled. For
    /// example, "111100" means the last two of six are hidden.
    /// </summary>
    static void PrintMagazine(string moment, TextMesh count, Text reserve, GameObject[] bullets)
    {
        Console.WriteLine("Magazine after " + moment + ": count " + count.text + ", reserve " + reserve.text + ", shells shown " +
            string.Concat(bullets.Select(bullet => bullet.GetComponent<MeshRenderer>().enabled ? "1" : "0")));
    }
}
