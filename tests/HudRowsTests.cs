using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudRowsTests : EngineTest
{
    static Transform[] Row<TRow, TChild>(string field, int icons)
        where TRow : MonoBehaviour, new() where TChild : MonoBehaviour, new()
    {
        GameObject row = Inactive("Row");
        GameObject[] children = new GameObject[icons];
        for (int i = 0; i < icons; i++)
        {
            children[i] = new GameObject("Icon" + i);
            children[i].transform.parent = row.transform;
            children[i].AddComponent<Image>();
            children[i].AddComponent<TChild>();
        }
        Set(row.AddComponent<TRow>(), field, children);
        row.SetActive(true);
        return children.Select(child => child.transform).ToArray();
    }

    // The row pairs icons symmetrically (indices 2k and 2k+1), so the positions are compared in
    // order of x.
    static void AssertX(Transform[] icons, params float[] expected)
    {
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
        Transform[] icons = Row<RailsSystemLives, RailsSystemLivesChild>("Lives", 6);
        while (Time.realtimeSinceStartup < 0.2f)
        {
            Frames(1);
            Assert.All(icons, icon => Assert.Equal(0f, icon.localPosition.x));
        }
        Frames(200);
        AssertX(icons, -45, -15, 15, 45);
    }
}
