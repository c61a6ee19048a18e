using UnityEngine;

/// <summary>
/// Has no behaviour; its fields are never assigned.
/// </summary>
public class CoinMover : MonoBehaviour {

    private bool cando;
    private GameObject point;
    private GameObject coin;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	    
	}

   
}
