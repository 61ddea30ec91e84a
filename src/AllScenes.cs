using UnityEngine;
using UnityEngine.SceneManagement;
public class AllScenes : MonoBehaviour {
	private Scene[] m_Scenes ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
