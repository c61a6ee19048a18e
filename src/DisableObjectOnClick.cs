/*
 * Hides the assigned object when the assigned button is clicked, using a listener registered in
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisableObjectOnClick : MonoBehaviour {

    public Button disableobject;

    public GameObject objct;

	// Use this for initialization
	void Start () {
        disableobject.onClick.AddListener(() => { disable(); });
	}
	
	void disable()
    {
        objct.SetActive(false);
    }
}
