/*
 * Level selection screen. Start reads the highest unlocked level and the selected level from
 * PlayerPrefs, creating defaults of 1 if they are absent, and shows that mission's description.
 * Button handlers change the selection, or mark it -1 when it is locked. Play then refuses to load
 * while it is -1. Before leaving the scene, the persistent main-menu camera is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LevelSelection : MonoBehaviour {

	[SerializeField]private Text infoText ;
	[SerializeField]private AudioClip buttonClickSound;
	private MissionData missionData ;
	private int levelMax ;
	private int currentLevel ;
	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("level"))
			PlayerPrefs.SetInt("level",1);
		this.levelMax  = PlayerPrefs.GetInt("level");
		this.missionData = new MissionData();
		// A missing value or one below 1 (endless mode stores 0) falls back to level 1, keeping
		// the missionInfo index at 0 or above.
		if(!PlayerPrefs.HasKey("currentLevel") || (PlayerPrefs.GetInt("currentLevel") < 1)) {
			PlayerPrefs.SetInt("currentLevel", 1);
			this.currentLevel = PlayerPrefs.GetInt ("currentLevel");
		} 
		else {
			this.currentLevel = PlayerPrefs.GetInt ("currentLevel");
		}
		this.infoText.text = this.missionData.missionInfo[currentLevel-1];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Buttons pass a zero-based index, e.g. index 2 selects level 3 if levelMax is at least 3.
	/// </summary>
	public void ShowLevelInfo(int _index) {	//+1 = index - > level
		if((_index+1) <= this.levelMax) {	//level -> 1->10
			PlayerPrefs.SetInt("currentLevel", _index+1) ;
			this.currentLevel = PlayerPrefs.GetInt("currentLevel");
			this.infoText.text = this.missionData.missionInfo[currentLevel-1];
		}
		else  {
			// The -1 marker is what Play checks to block starting a locked level.
			PlayerPrefs.SetInt("currentLevel",-1);
			this.infoText.text = "This level has been locked!";
		}
	}
	public void Play()
	{
		if(PlayerPrefs.GetInt("currentLevel") != -1)
		{
			this.TurnOffAudio();
			SceneManager.LoadScene(2);
		}

	}
	public void Back()
	{
		this.TurnOffAudio();
		SceneManager.LoadScene(0);
	}
	private void TurnOffAudio()
	{
		if(Camera.main.gameObject)
			Destroy(Camera.main.gameObject);
	}
	public void ButtonClickSound()
	{
		// The one-shot sound lives on its own GameObject kept across scene loads, so the click
		// still plays when the button also changes scene.
		AudioSource audioSource = new GameObject().AddComponent<AudioSource>();
		audioSource.gameObject.AddComponent<DestroyAfterSecond>();
		if(this.buttonClickSound)
		{
			audioSource.PlayOneShot(this.buttonClickSound) ;
		}
		DontDestroyOnLoad(audioSource);
	}
}
