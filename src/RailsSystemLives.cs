/*
 * Lays out a row of life icons centred on zero, 0.2 seconds after start and on each CheckLives
 * call. Animate reads the life count from the game controller and stores an x target for each of
 * the first that-many icons in positionsX. It then hands each target to that icon's
 * RailsSystemLivesChild, which slides itself there over the following frames.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RailsSystemLives : MonoBehaviour 
{
    [SerializeField]
    private GameObject[] Lives;
    [SerializeField]
    private Sprite lifeNormal;
    [SerializeField]
    private Sprite lifeShield;

    private int maxLifeAmount = 6;

    private bool animating;
    private int i;
    private int indexTemp;
    private int livesAmount;

    private float[] positionsX;

    private float inicialPositionPairX = 15;
    private float distanceX = 30;

    private Image[] livesImage;

    private RailsSystemLivesChild[] livesRSLC;

    /// <summary>
    /// Every entry in Lives needs a RailsSystemLivesChild, because Animate calls CallReposition on
    /// each icon it places.
    /// </summary>
    private void Awake()
    {
        livesImage = new Image[Lives.Length];
        livesRSLC = new RailsSystemLivesChild[Lives.Length];
        positionsX = new float[Lives.Length];
        for(i = 0; i< Lives.Length; i++)
        {
            livesImage[i] = Lives[i].GetComponent<Image>();
            livesRSLC[i] = Lives[i].GetComponent<RailsSystemLivesChild>();
        }
    }

    // Use this for initialization
    void Start () {
        StartCoroutine(CheckLivesRoutine());
    }

    public void CheckLives()
    {
        StartCoroutine(Animate());
    }

    IEnumerator CheckLivesRoutine()
    {
        yield return CoroutineUtil.WaitForRealSeconds(0.2f);
        CheckLives();
    }

    IEnumerator Animate()
    {
        livesAmount = MasterController.instance.GameController.GetLives();
        indexTemp = 0;

        // With an even count, icons pair up from the end: each odd index goes right and the index
        // below it mirrors it on the left. For 4 lives, indices 3, 2, 1, 0 get 15, -15, 45, -45.
        if(livesAmount % 2 == 0)
        {
            for(i = livesAmount - 1; i >= 0; i--)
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
                livesRSLC[i].CallReposition(positionsX[i]);
            }
        }
        else
        {
            // With an odd count, the last icon sits at 0 and the pairs before it step out by 30,
            // so 5 lives give indices 4 to 0 the targets 0, 30, -30, 60, -60. With zero lives
            // neither loop runs.
            for (i = livesAmount - 1; i >= 0; i--)
            {
                if (i == livesAmount -1 )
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
                livesRSLC[i].CallReposition(positionsX[i]);
            }
        }
        yield return null;
    }

    public void HideLivesImages()
    {
        // Scaling to zero hides the row while its objects stay active, so any slides in progress
        // keep running.
        transform.localScale = Vector3.zero;
    }

    public void ShowLivesImages()
    {
        transform.localScale = Vector3.one;
    }
}
