using UnityEngine;

/// <summary>
/// An on-screen steering wheel: while the pointer is held it turns with the pointer's angle around
/// the wheel's centre, up to the maximum angle either way; released, it turns back to 0.
/// </summary>
public class SteeringWheel : MonoBehaviour {
	public float maximumAngle = 200f ;
	public float releaseSpeed = 300f ;
	private float angle ;
	private float pointerAngle ;
	private bool pressed ;
	// Use this for initialization
	void Start () {
		this.angle = 0 ;
		this.pressed = false ;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButton(0))
		{
			Vector3 centre = this.transform.position ;
			float current = Mathf.Atan2(Input.mousePosition.y-centre.y,Input.mousePosition.x-centre.x)*Mathf.Rad2Deg ;
			// A clockwise drag lowers the pointer's angle and turns the wheel to a positive angle.
			if(this.pressed)
				this.angle = Mathf.Clamp(this.angle-Mathf.DeltaAngle(this.pointerAngle,current),-this.maximumAngle,this.maximumAngle) ;
			this.pointerAngle = current ;
			this.pressed = true ;
		}
		else
		{
			this.pressed = false ;
			this.angle = Mathf.MoveTowards(this.angle,0,this.releaseSpeed*Time.deltaTime) ;
		}
		this.transform.localEulerAngles = new Vector3(0,0,-this.angle) ;
	}
	public float GetInput()
	{
		return this.angle/this.maximumAngle ;
	}
	public float GetAngle()
	{
		return this.angle ;
	}
	public bool isPressed()
	{
		return this.pressed ;
	}
}
