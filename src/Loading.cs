/*
 * Fills a progress image over about one second, then loads build scene 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Loading : MonoBehaviour {
	[SerializeField]private Image process ;
	private float m_Percent ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// After loading has been triggered, later frames do nothing.
		if(m_Percent >= 100)
			return ;
		if(m_Percent<100)
		{
			// Adds 100 per second, so at 60 fps each frame adds about 1.7.
			m_Percent += Time.deltaTime*100 ;
			process.fillAmount = m_Percent/100;	
		}
		// With exactly two scenes in the build settings, the bar jumps straight to full.
		if(SceneManager.sceneCountInBuildSettings==2)
		{
			m_Percent = 100 ;
			process.fillAmount = m_Percent/100;	
			
		}
		if(m_Percent >= 100)
		{
			m_Percent = 100 ;
			SceneManager.LoadScene(3);
		}
	}
}
