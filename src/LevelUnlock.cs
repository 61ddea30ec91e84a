/*
 * Dims a level button when its level is not yet unlocked, using the number at the end of the
 * GameObject's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUnlock : MonoBehaviour {
	public int level ;
	private Image image ;
	// Use this for initialization
	void Start () {
		// The name must end in a space-separated integer, e.g. "Level 3" gives level 3, or
		// int.Parse throws.
		string[] name = gameObject.name.Split(' ') ;
		this.level = int.Parse(name[name.Length-1]);
		this.image = this.GetComponent<Image>();

		if(PlayerPrefs.GetInt("level") < this.level)
		{
			// Alpha 40 of 255 renders the locked button faint.
			this.image.color = new Color32(255,255,255,40) ;
		}
		else 
		{
			this.image.color = new Color32(255,255,255,255) ;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
