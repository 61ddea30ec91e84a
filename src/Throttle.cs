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
		if(this.isDown)
		{
			// While held, the pointer's screen X in pixels becomes the Z angle directly, and
			// nothing here clears isDown.
			this.currentRotate = new Vector3(this.currentRotate.x,this.currentRotate.y,Input.mousePosition.x) ;
			this.transform.eulerAngles = this.currentRotate ;
		}
	}
	public void Change()
	{
		this.isDown = true ;
	}
}
