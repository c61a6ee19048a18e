/*
 * Loads the scene named in scenename when the assigned button is clicked, using a listener
 * registered in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class gotoscene : MonoBehaviour {

    public Button gotoscenebutton;

    public string scenename;

	void Start () {
        gotoscenebutton.onClick.AddListener(() => { startgamefun(); });
	}
	
	void startgamefun () {
        Application.LoadLevel(scenename);
	}
}
