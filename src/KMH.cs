/*
 * Drives a speedometer needle from the plane's forward speed. The needle sweeps from its starting
 * Z angle toward the mirrored angle. Its response eases in over time through a blend factor that
 * grows every frame and restarts from zero through ResetBlance.
 */
using UnityEngine;
using UnityEngine.UI;
public class KMH : MonoBehaviour {
	[SerializeField]private Image mNeedle ;
	[SerializeField]private PlaneController mPlaneController ;
	private RectTransform mRectTransform ;
	private Vector3 mCurrentRotation ;
	private float mMaxZ ;
	private float mSpeed;
	private float mPercent ;
	private float mBalance;
	private float mDelta = 0.0001f;
	// Use this for initialization
	
	void Start () {
		mRectTransform = mNeedle.gameObject.GetComponent<RectTransform>() ;
		mCurrentRotation = mRectTransform.eulerAngles ;
		// The end of the sweep is the starting angle mirrored, so a 1000-speed reading maps to the
		// opposite side.
		mMaxZ = -mCurrentRotation.z ;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		mSpeed = this.mPlaneController.CalculateForwardSpeed();
		// Speed is scaled so that 1000 maps to a full sweep, e.g. 250 gives 0.25.
		float percent = mSpeed/1000;
		
		// The blend factor grows by 0.0001 per frame, e.g. 0.01 after 100 frames; Lerp clamps it
		// at 1, where the needle tracks speed directly.
		mBalance += mDelta;
		this.mPercent = Mathf.Lerp(this.mPercent,percent,this.mBalance) ;
		mRectTransform.eulerAngles = new Vector3(0,0,Mathf.Lerp(mCurrentRotation.z,mMaxZ,this.mPercent));
	}
	/// <summary>
	/// Resets the blend, so the needle starts catching up slowly again.
	/// </summary>
	public void ResetBlance() 
	{
		mBalance = 0f;
	}
}
