/*
 * Rotates a gauge needle to a Z angle supplied through Set. The angle is applied only while it is
 * greater than the mirror of the starting angle.
 */
using UnityEngine;

public class Needle : MonoBehaviour {
	private float valueMin ;
	private float valueMax ;
	private Vector3 mEulerAngles ;
	// Use this for initialization
	void Start () {
		mEulerAngles = this.transform.eulerAngles ;
		valueMin = mEulerAngles.z ;
		// Fixed at Start as the starting angle negated; later calls to Set never change it.
		valueMax = -valueMin ;
	}
	
	// Update is called once per frame
	void Update () {
		// Rotation is written only while the set value exceeds that bound; otherwise the needle
		// keeps its last angle.
		if(valueMin > valueMax) {                                                    
		   this.transform.eulerAngles = new Vector3(this.mEulerAngles.x, this.mEulerAngles.y , valueMin);
		}
	}
	public void Set(float value)
	{
		this.valueMin = value;
	}
}
