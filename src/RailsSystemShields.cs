/*
 * Lays out a row of shield icons, 0.2 seconds after start and on each CheckShields call. Animate
 * reads the shield count from the game controller and computes a centred x target for each of the
 * first that-many icons in positionsX. It passes each target to that icon's
 * RailsSystemShieldsChild, which moves the icon there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RailsSystemShields : MonoBehaviour 
{
    [SerializeField]
    private GameObject[] shields;

    [SerializeField]
    private Sprite kevlar;
    [SerializeField]
    private Sprite helmet;

    private int maxShieldsAmount = 3;

    private bool animating;
    private int i;
    private int indexTemp;
    private int shieldsAmount;

    private float[] positionsX;

    private float inicialPositionPairX = 19;
    private float distanceX = 38;

    private Image[] shieldsImage;

    private RailsSystemShieldsChild[] shieldsRSSC;

    /// <summary>
    /// Every entry in shields needs a RailsSystemShieldsChild, because Animate calls CallReposition
    /// on each icon it places.
    /// </summary>
    private void Awake()
    {
        shieldsImage = new Image[shields.Length];
        shieldsRSSC = new RailsSystemShieldsChild[shields.Length];
        positionsX = new float[shields.Length];
        for (i = 0; i < shields.Length; i++)
        {
            shieldsImage[i] = shields[i].GetComponent<Image>();
            shieldsRSSC[i] = shields[i].GetComponent<RailsSystemShieldsChild>();
        }
    }

    // Use this for initialization
    void Start () {
        StartCoroutine(CheckShieldsRoutine());
    }

    public void CheckShields()
    {
        StartCoroutine(Animate());
    }

    IEnumerator CheckShieldsRoutine()
    {
        yield return CoroutineUtil.WaitForRealSeconds(0.2f);
        CheckShields();
    }

    IEnumerator Animate()
    {
        shieldsAmount = MasterController.instance.GameController.GetShields();
        indexTemp = 0;

        // With an even count, odd indices go right at 19, 57 and so on, and each even index
        // mirrors the one above it. So 2 shields give index 1 the target 19 and index 0 the target
        // -19.
        if (shieldsAmount % 2 == 0)
        {
            for (i = shieldsAmount - 1; i >= 0; i--)
            {
                if (i % 2 != 0)
                {
                    positionsX[i] = inicialPositionPairX + distanceX * indexTemp;
                    indexTemp += 1;
                }
                else
                {
                    positionsX[i] = -positionsX[i + 1];
                }
                shieldsRSSC[i].CallReposition(positionsX[i]);
            }
        }
        else
        {
            // With an odd count, the last icon is centred at 0 and earlier pairs sit at plus or
            // minus steps of 38, so 3 shields give indices 2, 1, 0 the targets 0, 38, -38. With
            // zero shields neither loop runs.
            for (i = shieldsAmount - 1; i >= 0; i--)
            {
                if (i == shieldsAmount - 1)
                {
                    positionsX[i] = 0;
                    indexTemp += 1;
                }
                else if (i % 2 != 0)
                {
                    positionsX[i] = distanceX * indexTemp;
                    indexTemp += 1;
                }
                else
                {
                    positionsX[i] = -positionsX[i + 1];
                }
                shieldsRSSC[i].CallReposition(positionsX[i]);
            }
        }
        yield return null;
    }
}
