/*
 * Camera and plane helpers for a touch scene. With m_IsCamera set, the object orbits at a fixed
 * 100-unit distance behind a target. With m_IsPlane set, the first finger's horizontal drag slides
 * the object sideways.
 */
using UnityEngine;

public class TouchAndRotate : MonoBehaviour {

	public float m_Speed = 0.1f;
	public float m_YSpeed = 250.0f;
	public float m_XSpeed = 120.0f;
	private float m_YMaxLimit = 80.0f;
	private float m_YMinLimit = 0f;
	private float m_X = 0.0f;
	private float m_Y = 0.0f;

	[SerializeField]private Transform m_Target;
	public bool m_IsCamera = false;
	public bool m_IsPlane = false;
	// Use this for initialization
	void Start () 
	{
		this.m_X = this.transform.eulerAngles.x;
		this.m_Y = this.transform.eulerAngles.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(this.m_IsCamera)
			this.CameraController();
		if(this.m_IsPlane)
			this.PlaneController();
	}
	private void CameraController()
	{
		this.transform.LookAt(this.m_Target);
		Vector3 direction = this.transform.forward;
		// After facing the target, the object moves 100 units back along its own forward, so it
		// keeps that distance along its current view direction.
		this.transform.position = this.m_Target.position+ direction *-100 ;
		
	}
	private void PlaneController()
	{
		if(Input.touchCount>0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				Vector2 delta = Input.GetTouch(0).deltaPosition;
				// The drag is inverted and scaled by m_Speed, e.g. a 20-pixel drag right moves the
				// object 2 units left at 0.1.
				this.transform.Translate(-delta.x*this.m_Speed,0,0);
			}
		}
	}
	/// <summary>
	/// The angle is first limited to ±30 and then to [min,max], e.g. 50 with min 0 and max 80 gives
	/// 30.
	/// </summary>
	private float ClampRotate(float angle,float min,float max)
	{
		if(angle > 30)
			angle = 30;
		else if(angle < -30)
			angle = -30 ;
		return Mathf.Clamp(angle,min,max);
		
	}
	
	private float ClampHeight(float angle,float min,float max)
	{
		if(angle > 30)
			angle = 30;
		else if(angle < -30)
			angle = -30 ;
		return Mathf.Clamp(angle,min,max);
		
	}
	
}
