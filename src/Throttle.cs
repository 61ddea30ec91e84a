using UnityEngine;

public class Throttle : MonoBehaviour {
	private Vector3 currentPos ;
	private Vector3 currentRotate ;
	private bool isDown ;
	// Use this for initialization
	void Start () {
		this.currentPos = this.transform.position ;
		this.currentRotate = this.transform.eulerAngles ;
	}
	
	// Update is called once per frame
	void Update () {
		if(!Input.GetMouseButton(0))
			this.isDown = false ;
		if(this.isDown)
		{
			// While held, the lever turns to point from its screen position toward the pointer.
			Vector3 toPointer = Input.mousePosition - this.currentPos ;
			this.currentRotate = new Vector3(this.currentRotate.x,this.currentRotate.y,Mathf.Atan2(toPointer.y,toPointer.x)*Mathf.Rad2Deg) ;
			this.transform.eulerAngles = this.currentRotate ;
		}
	}
	public void Change()
	{
		this.isDown = true ;
	}
}
