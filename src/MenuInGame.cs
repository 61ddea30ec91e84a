using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// In-game menu buttons for help, pause, mute and the end-of-level dialogs. Pause and mute are
/// global toggles on Time.timeScale and AudioListener.volume. btnOK unlocks the next level through
/// PlayerPrefs before it returns to scene 1.
/// </summary>
public class MenuInGame : MonoBehaviour {
	[SerializeField]private AudioClip buttonClickSound;
	[SerializeField]private Animator mAnimator ;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void MainMenu()
	{		
		SceneManager.LoadScene(0);
	}
	public void ButtonClickSound()
	{
		AudioSource audioSource = new GameObject().AddComponent<AudioSource>();
		audioSource.gameObject.AddComponent<DestroyAfterSecond>();
		if(this.buttonClickSound)
		{
			audioSource.PlayOneShot(this.buttonClickSound) ;
		}
		DontDestroyOnLoad(audioSource);
	}
	private void MissionInfoOn()
	{
		
	}
	public void Help() {
		// Toggles the animator's "on" bool, opening or closing the help panel each time it is
		// pressed.
		int on = Animator.StringToHash("on");
		if(!this.mAnimator.GetBool(on))
		{
			this.mAnimator.SetBool(on,true);
		}
		else
		{
			this.mAnimator.SetBool(on,false);
		}
		
	}
	public void Pause()
	{
		// A time scale of 0 freezes physics and Time.deltaTime; any other value, not just 1, is
		// switched to 0.
		if(Time.timeScale == 0)
			Time.timeScale =1 ;
		else
			Time.timeScale = 0;
	}
	public void Volume()
	{
		// Only an exact 1 mutes; any other volume is restored to 1.
		if(AudioListener.volume == 1)
		{
			AudioListener.volume = 0 ;
		}
		else
		{
			AudioListener.volume = 1 ;
		}
	}
	public void btnOK(){
		// Unlocks only when the finished level is the highest unlocked one, so replaying an
		// earlier level unlocks nothing. For example, finishing level 3 with level 3 stored
		// unlocks level 4.
		if(PlayerPrefs.GetInt("currentLevel")== PlayerPrefs.GetInt("level"))
		{
			PlayerPrefs.SetInt("level",PlayerPrefs.GetInt("level")+1);
		}
		SceneManager.LoadScene(1);
		
	}
	public void btnOKFailed(){		
		SceneManager.LoadScene(1);
		
	}
	public void btnPlayAgain()
	{
		SceneManager.LoadScene(2);
	}
}
