using UnityEngine;
using UnityEngine.UI;

public class SwapTexture : MonoBehaviour {
	public Sprite[] texture ;
	private Image image ;
	private int index ;
	// Use this for initialization
	void Start () {
		this.index = 0 ;
		image = this.GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Alternates between the first two sprites, so the array needs at least two entries.
	/// </summary>
	public void Change()
	{
		if(this.index == 0)
			this.index = 1 ;
		else 
			this.index = 0 ;
		this.image.sprite = this.texture[this.index] ;
	}
}
