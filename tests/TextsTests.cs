/*
 * Tests LoadXmlData, which loads the text tables for the language saved under the "CFG_Language"
 * PlayerPrefs key, and SetTextFromXml labels, which TextController fills once the tables exist.
 * Each of the six tables is a list whose first dictionary maps XmlStrings keys to text. The first
 * loader becomes LoadXmlData.instance, and CheckLanguage reloads the tables for the saved
 * language.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TextsTests : EngineTest
{
    /// <summary>
    /// Every call adds a new loader object; only the first one alive becomes the instance.
    /// </summary>
    static LoadXmlData Loader()
    {
        return new GameObject("Texts").AddComponent<LoadXmlData>();
    }

    static List<Dictionary<string, string>>[] Tables(LoadXmlData data)
    {
        // The six tables in a fixed order, so tests can check all of them at once.
        return new[] { data.settings, data.mainMenu, data.intro, data.levelsMenu, data.levels, data.tutorials };
    }

    [Fact]
    public void EnglishLoadsWhenNoLanguageIsSaved()
    {
        LoadXmlData data = Loader();

        // With no language saved, English loads left-aligned.
        Assert.Same(data, LoadXmlData.instance);
        Assert.False(data.LanguageUsesRightAlignment());
        Assert.Equal("Back", data.settings[0][XmlStrings.buttonBack]);
        Assert.Equal("Log in", data.intro[0]["login"]);
        Assert.Equal("Got it", data.tutorials[0][XmlStrings.buttonTutorialGotIt]);
    }

    [Fact]
    public void ArabicIsShapedAndRightAlignedUntilAnotherLanguageIsLoaded()
    {
        PlayerPrefs.SetInt("CFG_Language", 6);
        LoadXmlData data = Loader();

        Assert.True(data.LanguageUsesRightAlignment());
        // "رجوع" in presentation forms, in visual order: ain, waw final, jeem initial, reh.
        Assert.Equal("\uFEC9\uFEEE\uFE9F\uFEAD", data.settings[0][XmlStrings.buttonBack]);
        // "الفصل 1", the digit kept on the left; "لا" as the lam-alef ligature.
        Assert.Equal("1 \uFEDE\uFEBC\uFED4\uFEDF\uFE8D", data.levelsMenu[0][XmlStrings.titleChapter1]);
        Assert.Equal("\uFEFB", data.settings[0][XmlStrings.buttonNo]);
        // "تسجيل الدخول", the intro shaped as every other table.
        Assert.Equal("\uFEDD\uFEEE\uFEA7\uFEAA\uFEDF\uFE8D \uFEDE\uFEF4\uFEA0\uFEB4\uFE97", data.intro[0]["login"]);

        // Switching back and calling CheckLanguage leaves each table with exactly one dictionary,
        // so a reload replaces the tables rather than appending to them.
        PlayerPrefs.SetInt("CFG_Language", 0);
        data.CheckLanguage();

        Assert.False(data.LanguageUsesRightAlignment());
        Assert.All(Tables(data), table => Assert.Single(table));
        Assert.Equal("Back", data.settings[0][XmlStrings.buttonBack]);
        Assert.Equal("Chapter 1", data.levelsMenu[0][XmlStrings.titleChapter1]);
    }

    [Theory]
    [InlineData(0, TextAnchor.UpperLeft, TextAlignment.Left)]
    [InlineData(6, TextAnchor.MiddleRight, TextAlignment.Right)]
    public void LabelsShowTheirTextOnceTheTextsAreLoaded(int language, TextAnchor anchor, TextAlignment alignment)
    {
        // The labels are created before any controller or loader exists, and their text stays null
        // for three frames. One frame after both are created, the labels are filled and aligned
        // for the language.
        PlayerPrefs.SetInt("CFG_Language", language);
        Text text = Label<Text>(XmlStrings.buttonBack, TextController.XmlTag.settings);
        TextMesh mesh = Label<TextMesh>(XmlStrings.titleMission, TextController.XmlTag.levels);
        // A label on an object with only an Image is created as well; the other two labels are
        // still expected to fill.
        Label<Image>(XmlStrings.buttonBack, TextController.XmlTag.settings);
        Frames(3);
        Assert.Null(text.text);

        new GameObject("Controller").AddComponent<TextController>();
        LoadXmlData data = Loader();
        Frames(1);

        Assert.Equal(data.settings[0][XmlStrings.buttonBack], text.text);
        Assert.Equal(anchor, text.alignment);
        Assert.Equal(data.levels[0][XmlStrings.titleMission], mesh.text);
        Assert.Equal(alignment, mesh.alignment);
    }

    /// <summary>
    /// Builds the label inactive, sets its key and tag, then activates it so it starts with both
    /// fields in place.
    /// </summary>
    static T Label<T>(string key, TextController.XmlTag tag) where T : Component, new()
    {
        GameObject go = Inactive("Label");
        T target = go.AddComponent<T>();
        SetTextFromXml label = go.AddComponent<SetTextFromXml>();
        Set(label, "xmlStringsName", key);
        Set(label, "tag", tag);
        go.SetActive(true);
        return target;
    }

    [Fact]
    public void AfterDeleteGameObjectTheNextLoaderTakesOver()
    {
        LoadXmlData first = Loader();
        LoadXmlData second = Loader();
        Assert.Same(first, LoadXmlData.instance);
        // The second loader is destroyed, and it compares equal to null through Unity's overloaded
        // equality.
        Assert.True(second == null);

        // DeleteGameObject clears the instance, so the next loader created becomes the instance.
        first.DeleteGameObject();
        Assert.True(LoadXmlData.instance == null);

        LoadXmlData third = Loader();
        Assert.Same(third, LoadXmlData.instance);
    }

    [Fact]
    public void EveryKeyOfXmlStringsIsInATableAfterTheEnglishLoad()
    {
        LoadXmlData data = Loader();
        // Collects every public static field of XmlStrings as a key. Each key must be in some
        // table, and the table sizes must add up to the same count, so no table holds extra keys.
        string[] keys = typeof(XmlStrings).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(field => (string)field.GetValue(null)).ToArray();

        Assert.Equal(280, keys.Length);
        Assert.All(keys, key => Assert.Contains(Tables(data), table => table[0].ContainsKey(key)));
        Assert.Equal(280, Tables(data).Sum(table => table[0].Count));
    }

    [Fact]
    public void NamesWithNoCaseAreSkipped()
    {
        // For this saved language only the settings key "Back" loads, and the levels table stays
        // empty.
        PlayerPrefs.SetInt("CFG_Language", 8);
        LoadXmlData data = Loader();

        Assert.Equal("Back", Assert.Single(data.settings[0]).Value);
        Assert.Empty(data.levels[0]);
    }

    [Fact]
    public void AMalformedFileThrowsAndLeavesTheTablesAsTheyWere()
    {
        LoadXmlData data = Loader();
        Dictionary<string, string> settings = data.settings[0];

        // The file for this saved language throws an XmlException, and the settings table is still
        // the same dictionary afterwards.
        PlayerPrefs.SetInt("CFG_Language", 7);
        Assert.Throws<XmlException>(() => data.CheckLanguage());

        Assert.Same(settings, data.settings[0]);
        Assert.Equal("Back", data.settings[0][XmlStrings.buttonBack]);
    }
}
