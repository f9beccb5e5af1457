/*
 * Fills this object's Text, or else its TextMesh, with a string fetched through TextController by
 * the serialized name and tag. It does this each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SetTextFromXml : MonoBehaviour {

    [SerializeField]
    private string xmlStringsName;
    [SerializeField]
    private TextController.XmlTag tag;

    private Text myText;
    private TextMesh myTextMesh;

    void Awake()
    {
        if (GetComponent<Text>())
        {
            myText = GetComponent<Text>();
        }
        else if (GetComponent<TextMesh>())
        {
            myTextMesh = GetComponent<TextMesh>();
        }
    }

    void OnEnable()
    {        
        StartCoroutine(CheckText());
    }

    IEnumerator CheckText ()
    {
        // Checks once per frame until both TextController and LoadXmlData have instances, so the
        // lookup works whatever order objects start in.
        while (TextController.instance == null || LoadXmlData.instance == null)
        {
            yield return null;
        }
        if (myText)
        {
            TextController.instance.WriteTextFromXml(myText, xmlStringsName, tag);
        }
        else if (myTextMesh)
        {
            TextController.instance.WriteTextFromXml(myTextMesh, xmlStringsName, tag);
        }
        yield return null;
    }
}
