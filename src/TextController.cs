/*
 * Writes text into a UI Text or a TextMesh, either directly or by key from one of LoadXmlData's
 * string tables chosen by an XmlTag. When the current language needs it, the text is also
 * right-aligned. Every lookup reads LoadXmlData.instance, so LoadXmlData must have woken before
 * any XML text is written.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TextController : MonoBehaviour {

    public static TextController instance;

    /// <summary>
    /// One member for each table of LoadXmlData.
    /// </summary>
    public enum XmlTag
    {
        settings,
        mainMenu,
        intro,
        levelsMenu,
        levels,
        tutorials
    }

    void Awake()
    {
        instance = this;
    }

    public void WriteText(TextMesh textMesh, string newText)
    {
        textMesh.text = newText;
    }

    public void WriteTextFromXml(Text text, string key, XmlTag tag)
    {
        // A key that is missing from the table makes the dictionary indexer throw
        // KeyNotFoundException.
        text.text = GetTable(tag)[key];

        // Alignment is only ever switched to right, never back, so a left-to-right language keeps
        // the alignment the component already had.
        if (LoadXmlData.instance.LanguageUsesRightAlignment())
        {
            text.alignment = TextAnchor.MiddleRight;
        }
    }

    public void WriteTextFromXml(TextMesh textMesh, string key, XmlTag tag)
    {
        textMesh.text = GetTable(tag)[key];

        if (LoadXmlData.instance.LanguageUsesRightAlignment())
        {
            textMesh.alignment = TextAlignment.Right;
        }
    }

    Dictionary<string, string> GetTable(XmlTag tag)
    {
        // Every table is read at index 0. Tutorials, and any value not listed, falls to the
        // default branch.
        switch (tag)
        {
            case XmlTag.settings:
                return LoadXmlData.instance.settings[0];
            case XmlTag.mainMenu:
                return LoadXmlData.instance.mainMenu[0];
            case XmlTag.intro:
                return LoadXmlData.instance.intro[0];
            case XmlTag.levelsMenu:
                return LoadXmlData.instance.levelsMenu[0];
            case XmlTag.levels:
                return LoadXmlData.instance.levels[0];
            default:
                return LoadXmlData.instance.tutorials[0];
        }
    }
}
