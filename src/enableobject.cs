/*
 * Shows the assigned object again when the assigned button is clicked, using a listener added in
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class enableobject : MonoBehaviour {

    public Button enablebutton;

    public GameObject objct;

	// Use this for initialization
	void Start () {

        enablebutton.onClick.AddListener(() => { enable(); });
	}

    void enable()
    {
        objct.SetActive(true);
    }
}
