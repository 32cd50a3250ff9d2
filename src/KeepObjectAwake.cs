/*
 * Each physics step, switches the assigned object back on if it is inactive; a null target does
 * nothing.
 */
using UnityEngine;

public class KeepObjectAwake : MonoBehaviour {
	public GameObject targetObject;

	void FixedUpdate(){
		if(targetObject != null){
			if(!targetObject.activeSelf){
				targetObject.SetActive(true);
			}
		}
	}
}
