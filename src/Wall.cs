/*
 * Obstacle that ends the mission when the plane touches it, through either a collision or a
 * trigger. The hit handler marks the mission failed, disables the PlaneController, freezes the
 * Rigidbody, spawns an effect and plays a crash sound. On the next Update, the plane's audio
 * sources are silenced and its propellers stopped. The struck object's root must carry a
 * PlaneController and a Rigidbody.
 */
using UnityEngine;

public class Wall : MonoBehaviour {
	private GameObject obj ;
	public AudioSource[] children;
	private bool isDestroy ;
	[SerializeField]private GameObject mEffect;
	[SerializeField]private AudioClip mBum ;
	// Use this for initialization
	void Start () {
		this.isDestroy = false ;
	}
	
	// Update is called once per frame
	void Update () {
		if(this.isDestroy)
		{
			// Runs once per hit: it sets the pitch of every AudioSource found on the plane to 0
			// and disables any PlanePropeller on them, then clears the flag.
			for(int i=0;i<this.children.Length;i++)
			{
				this.children[i].pitch = 0;
				
				if(this.children[i].GetComponent<PlanePropeller>())
				{
					this.children[i].GetComponent<PlanePropeller>().enabled = false ;
				}
			}
			this.isDestroy = false ;
		}
	}
	void OnCollisionEnter(Collision col)
	{
		isDestroy = true;
		obj = col.transform.root.gameObject ;
		obj.GetComponent<PlaneController>().SetMissonFailed();
		obj.GetComponent<PlaneController>().enabled=false;
		// Making the body kinematic stops physics from moving the plane after the crash.
		obj.GetComponent<Rigidbody>().isKinematic = true;
		children = obj.transform.GetComponentsInChildren<AudioSource>();
		GameObject effect = Instantiate(mEffect);
		// The effect appears 10 units ahead of the plane and 5 units up.
		effect.transform.position = obj.transform.position +obj.transform.forward*10 +Vector3.up*5;
		GameObject _audio = new GameObject();
		_audio.AddComponent<AudioSource>().clip = this.mBum ;
		_audio.GetComponent<AudioSource>().PlayOneShot(this.mBum);
		// A temporary sound object is destroyed once the clip's length has elapsed, after the
		// crash sound has finished.
		Destroy(_audio, this.mBum.length);
	}
	void OnTriggerEnter(Collider col)
	{
		// Same handling as OnCollisionEnter, for colliders set as triggers.
		isDestroy = true;
		obj = col.transform.root.gameObject ;
		obj.GetComponent<PlaneController>().SetMissonFailed();
		obj.GetComponent<PlaneController>().enabled=false;
		obj.GetComponent<Rigidbody>().isKinematic = true;
		children = obj.transform.GetComponentsInChildren<AudioSource>();
		GameObject effect = Instantiate(mEffect);
		effect.transform.position = obj.transform.position +obj.transform.forward*10 +Vector3.up*5;
		GameObject _audio = new GameObject();
		_audio.AddComponent<AudioSource>().clip = this.mBum ;
		_audio.GetComponent<AudioSource>().PlayOneShot(this.mBum);
		Destroy(_audio, this.mBum.length);
	}
}
