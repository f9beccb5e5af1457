/*
 * Eases this object's local X toward a requested value over successive frames while keeping Y and
 * Z as they currently are. Each CallReposition stops every coroutine on this component first, so
 * only the newest target is chased.
 */
using UnityEngine;
using System.Collections;

public class RailsSystemShieldsChild : MonoBehaviour {

	private float myPositionX;
	private Vector3 myPosition;
	private float ajustmentX = .001f;
	
	public void CallReposition(float newPositionX){
		
		StopAllCoroutines();
		
		StartCoroutine("Reposition", newPositionX);
		
	}
	
	IEnumerator Reposition (float newPositionX) {

		myPositionX = transform.localPosition.x;
	
		if(myPositionX > newPositionX){
			while(myPositionX > newPositionX + ajustmentX){
				// Each frame closes a tenth of the remaining gap. For example, going from 1 to 0
				// gives 0.9, then 0.81, and so on, until the gap is within ajustmentX.
				myPositionX += (newPositionX - myPositionX) * .1f;
				myPosition = new Vector3(myPositionX, transform.localPosition.y, transform.localPosition.z);
				transform.localPosition = myPosition;
				yield return null;
			}
		}else{
			while(myPositionX < newPositionX - ajustmentX){
				myPositionX += (newPositionX - myPositionX) * .1f;
				myPosition = new Vector3(myPositionX, transform.localPosition.y, transform.localPosition.z);
				transform.localPosition = myPosition;
				yield return null;
			}		
		}
	}
}
