/*
 * Slides this object along local x toward the target passed to CallReposition, easing in over
 * frames and keeping its y and z.
 */
using UnityEngine;
using System.Collections;

public class RailsSystemLivesChild : MonoBehaviour {

    private float myPositionX;
    private float ajustmentX = 0.001f;
    private Vector3 myPosition;

    
    public void CallReposition(float newPositionX)
    {
        // Stopping first lets a new target replace a slide that is still running, so two
        // coroutines never move the object at once.
        StopAllCoroutines();
        StartCoroutine("Reposition", newPositionX);
    }

    IEnumerator Reposition(float newPositionX)
    {        
        myPositionX = gameObject.transform.localPosition.x;

        if (myPositionX > newPositionX)
        {
            while (myPositionX > newPositionX + ajustmentX)
            {
                // Each frame covers 10% of the remaining gap, so going from 0 to 30 gives 3, 5.7,
                // 8.13 and so on. The loop stops within 0.001 of the target.
                myPositionX = myPositionX + ((newPositionX - myPositionX) * 0.1f);
                myPosition = new Vector3(myPositionX, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                gameObject.transform.localPosition = myPosition;
                yield return null;
            }
        }
        else
        {
            while (myPositionX < newPositionX - ajustmentX)
            {
                myPositionX = myPositionX + ((newPositionX - myPositionX) * 0.1f);
                myPosition = new Vector3(myPositionX, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                gameObject.transform.localPosition = myPosition;
                yield return null;
            }
        }
    }
}
