/*
 * Points a UI radar arrow at a target. An invisible helper hovers 100 units above the plane, looks
 * at the target, and its yaw is mirrored onto the arrow. The arrow is hidden once the helper is
 * within 100 units of the target.
 */
using UnityEngine;
public class RadarDirection : MonoBehaviour {
	
	[SerializeField]private RectTransform mRadarDirection ;
	[SerializeField]public Transform mTarget ;
	[SerializeField]private Transform mPlane ;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		// Nothing in this class re-enables the arrow after it is hidden.
		if(Vector3.Distance(this.transform.position,mTarget.position)<100)
		{
			this.mRadarDirection.gameObject.SetActive(false);
		}
		// LookAt runs before the move, so the yaw comes from last step's position.
		this.transform.LookAt(this.mTarget) ;
		
		this.transform.position = new Vector3(this.mPlane.position.x,mPlane.position.y+100,this.mPlane.position.z);
		// Yaw maps to arrow Z as -180 minus yaw, e.g. a yaw of 90 gives -270.
		this.mRadarDirection.localEulerAngles = new Vector3(0,0,-180 - this.transform.localEulerAngles.y);
	}
}
