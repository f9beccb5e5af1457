/*
 * Builds the lives and shields rows and a menu weapon holder with EngineTest's helpers, runs
 * frames and checks where things end up. Each row is built inactive with its icons already
 * attached, after the game's lives or shields are set. After the wait and enough frames, the
 * icons' x positions are compared as a sorted set. A theory drives a single icon through
 * CallReposition to pin down the per-frame slide. The last fact checks the copy that
 * MenuInstantiateWeapons places under its holder.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudRowsTests : EngineTest
{
    /// <summary>
    /// This builds the row the same way the example does and returns the row component, so tests
    /// can call CheckLives, CheckShields and the hide and show methods.
    /// </summary>
    static TRow Row<TRow, TChild>(string field, int icons, out Transform[] children)
        where TRow : MonoBehaviour, new() where TChild : MonoBehaviour, new()
    {
        GameObject row = Inactive("Row");
        GameObject[] objects = new GameObject[icons];
        for (int i = 0; i < icons; i++)
        {
            objects[i] = new GameObject("Icon" + i);
            objects[i].transform.parent = row.transform;
            objects[i].AddComponent<Image>();
            objects[i].AddComponent<TChild>();
        }
        TRow component = row.AddComponent<TRow>();
        Set(component, field, objects);
        row.SetActive(true);
        children = objects.Select(child => child.transform).ToArray();
        return component;
    }

    // The row pairs icons symmetrically (indices 2k and 2k+1), so the positions are compared in
    // order of x.
    static void AssertX(Transform[] icons, params float[] expected)
    {
        // Only the first expected.Length icons are checked. With six icons and four lives, the
        // last two are ignored.
        float[] x = icons.Take(expected.Length).Select(icon => icon.localPosition.x).OrderBy(v => v).ToArray();
        for (int i = 0; i < expected.Length; i++)
        {
            Assert.InRange(x[i], expected[i] - 0.001f, expected[i] + 0.001f);
        }
    }

    [Fact]
    public void LivesRowLaysItselfOutAfterTheWait()
    {
        Game(lives: 4);
        Transform[] icons;
        Row<RailsSystemLives, RailsSystemLivesChild>("Lives", 6, out icons);
        // For the first 0.2 real seconds every icon stays at x 0; the layout starts only after
        // that wait.
        while (Time.realtimeSinceStartup < 0.2f)
        {
            Frames(1);
            Assert.All(icons, icon => Assert.Equal(0f, icon.localPosition.x));
        }
        Frames(200);
        // Four lives are spaced 30 apart and centred on 0: (i - 1.5) * 30 for i from 0 to 3.
        AssertX(icons, -45, -15, 15, 45);
    }

    [Fact]
    public void LivesRowCentresAnOddCountLaysOutAnewAndHides()
    {
        GameController game = Game(lives: 5);
        Transform[] icons;
        RailsSystemLives row = Row<RailsSystemLives, RailsSystemLivesChild>("Lives", 6, out icons);
        Frames(220);
        AssertX(icons, -60, -30, 0, 30, 60);
        // With an odd count, the fifth icon (index 4) is the one placed exactly at the centre.
        Assert.InRange(icons[4].localPosition.x, -0.001f, 0.001f);

        Set(game, "lives", 2);
        // Changing lives alone moves nothing; CheckLives makes the row lay out again for the new
        // count.
        row.CheckLives();
        Frames(220);
        AssertX(icons, -15, 15);

        row.HideLivesImages();
        Assert.Equal(0f, row.transform.localScale.x);
        row.ShowLivesImages();
        Assert.Equal(1f, row.transform.localScale.x);
    }

    [Fact]
    public void ShieldsRowLaysOutOddAndEvenCounts()
    {
        GameController game = Game(shields: 3);
        Transform[] icons;
        RailsSystemShields row = Row<RailsSystemShields, RailsSystemShieldsChild>("shields", 3, out icons);
        Frames(220);
        // Shields are spaced 38 apart: three give -38, 0 and 38, and two give -19 and 19.
        AssertX(icons, -38, 0, 38);

        Set(game, "shields", 2);
        row.CheckShields();
        Frames(220);
        AssertX(icons, -19, 19);
    }

    [Theory]
    [InlineData(typeof(RailsSystemLivesChild))]
    [InlineData(typeof(RailsSystemShieldsChild))]
    public void AnIconSlidesATenthOfTheGapEachFrameFromEitherSide(System.Type child)
    {
        GameObject go = new GameObject("Icon");
        // AddComponent is called by reflection because the icon type comes in as a test argument.
        MonoBehaviour icon = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(child).Invoke(go, null);
        System.Action<float> reposition = x => child.GetMethod("CallReposition").Invoke(icon, new object[] { x });

        reposition(10);
        // A reposition closes a tenth of the remaining gap at once and then again on each frame.
        // Toward 10 from 0 that gives 1, then 1 + 0.9 = 1.9. After 201 steps the gap is 10 *
        // 0.9^201, well under 0.001.
        Assert.Equal(1f, go.transform.localPosition.x, 4);
        Frames(1);
        Assert.Equal(1.9f, go.transform.localPosition.x, 4);
        Frames(200);
        Assert.InRange(go.transform.localPosition.x, 9.999f, 10f);

        reposition(-10);
        Frames(300);
        Assert.InRange(go.transform.localPosition.x, -10f, -9.999f);

        // A second call replaces the running slide.
        reposition(50);
        Frames(5);
        reposition(-10);
        float x = go.transform.localPosition.x;
        Frames(1);
        // The icon is now moving toward -10, not still toward 50.
        Assert.True(go.transform.localPosition.x < x);
        Frames(300);
        Assert.InRange(go.transform.localPosition.x, -10f, -9.999f);
    }

    [Fact]
    public void MenuPutsOneCopyOfTheWeaponOnTheCharacterBodyLayer()
    {
        GameObject prefab = new GameObject("Rifle");
        // The prefab gets layer 5, an offset and a scale, so the test can show that the copy keeps
        // none of them.
        prefab.layer = 5;
        prefab.transform.localPosition = new Vector3(3, 2, 1);
        prefab.transform.localScale = new Vector3(2, 2, 2);
        foreach (string part in new[] { "Body", "Scope", "Muzzle" })
        {
            GameObject child = new GameObject(part);
            child.layer = 5;
            child.transform.parent = prefab.transform;
            if (part != "Muzzle")
            {
                child.AddComponent<MeshRenderer>();
            }
        }
        GameObject holder = Inactive("Holder");
        Set(holder.AddComponent<MenuInstantiateWeapons>(), "WeaponPrefab", prefab);
        holder.SetActive(true);

        Transform[] parts = holder.GetComponentsInChildren<Transform>();
        // The copy keeps the prefab's name, with no "(Clone)" suffix, and its parts follow it
        // depth first.
        Assert.Equal(new[] { "Holder", "Rifle", "Body", "Scope", "Muzzle" }, parts.Select(part => part.name));
        Transform copy = parts[1];
        Assert.Same(holder.transform, copy.parent);
        Assert.NotSame(prefab.transform, copy);
        // The copy is reset to a zero local position, identity rotation and unit scale under the
        // holder.
        Assert.Equal(0f, copy.localPosition.x);
        Assert.Equal(Quaternion.identity, copy.localRotation);
        Assert.Equal(1f, copy.localScale.x);
        // The copy and its rendered parts move to layer 8, Muzzle keeps 5, and the prefab's own
        // layers stay unchanged.
        Assert.Equal(new[] { 8, 8, 8, 5 }, parts.Skip(1).Select(part => part.gameObject.layer));
        Assert.Equal(new[] { 5, 5, 5, 5 }, prefab.GetComponentsInChildren<Transform>().Select(part => part.gameObject.layer));
    }
}
