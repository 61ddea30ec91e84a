/*
 * Turns the plane's altitude into a one-decimal UI readout and records once whether the first
 * mission's height goal has been reached. HashID only caches the animator hash for the "open"
 * parameter, so callers can avoid hashing the string again.
 */
using UnityEngine;
using UnityEngine.UI;
public class HashID {
	public int m_OpenID ;
	public HashID()
	{
		m_OpenID = Animator.StringToHash("open");
	}
}
public class Height : MonoBehaviour {
	private float height ;
	private Text mHeight ;
	private bool keyMission1;
	[SerializeField]private Transform mPlane ;
	// Use this for initialization
	void Start () {
		this.height  = 0 ;
		this.mHeight = this.GetComponent<Text>();
		this.mHeight .text = this.height.ToString("f1");
		keyMission1 = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Below-zero heights are shown as 0, so the readout never goes negative.
		this.height = this.mPlane.position.y ;
		if(this.height < 0)
			this.height = 0 ;
		this.mHeight.text = this.height.ToString("f1");
		// Latches: once 500 is reached the flag stays true even if the plane descends.
		if(height >= 500)
		{
			keyMission1 = true;
		}
	}
	/// <summary>
	/// Update overwrites this value from the plane's position on the next frame.
	/// </summary>
	public void Set(float _height)
	{
		this.height  = _height ;
	}
	public float GetHeight()
	{
		return this.height ;
	}
	public bool GetKeyMisson1()
	{
		return this.keyMission1;
	}
}
