/*
 * Main menu buttons. Start keeps the menu camera alive across scene loads. The buttons load build
 * scenes 1 or 2 asynchronously, open a store page or play a click sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MainMenu : MonoBehaviour {

	[SerializeField]private AudioClip buttonClickSound;
	// Use this for initialization
	void Start () {
		// The camera is kept across scene loads until LevelSelection or EndlessMode destroys it.
		DontDestroyOnLoad(Camera.main.gameObject);
	}
	public void SelectionMenu()
	{
		SceneManager.LoadSceneAsync(1);
	}
	public void EndlessMode()
	{
		// Storing 0 as the current level is how endless mode is entered; LevelSelection treats
		// values below 1 as level 1.
		PlayerPrefs.SetInt("currentLevel",0);
		Destroy(Camera.main.gameObject);
		SceneManager.LoadSceneAsync(2);
	}
	public void MoreGames()
	{
		// Opens the developer's store page in the platform's browser or store app.
		Application.OpenURL("https://play.google.com/store/apps/developer?id=TorraBex");
	}
	public void ButtonClickSound()
	{
		// Kept across loads, so the click still sounds after the scene changes.
		AudioSource audioSource = new GameObject().AddComponent<AudioSource>();
		audioSource.gameObject.AddComponent<DestroyAfterSecond>();
		if(this.buttonClickSound)
		{
			audioSource.PlayOneShot(this.buttonClickSound) ;
		}
		DontDestroyOnLoad(audioSource);
	}
}
