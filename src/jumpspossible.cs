using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A board point: its grid coordinates and the points a coin standing here may reach.
/// </summary>
public class jumpspossible : MonoBehaviour {
    public AudioSource audio;
    public int currentx;
    public int currenty;

    public int[] possiblex = new int[2];
    public int[] possibley = new int[2];

    public gameprogress gameprgs;

	// Use this for initialization
	void Start () {
        audio = gameObject.GetComponent<AudioSource>();
	}
	
    void OnMouseDown()
    {
        // Skipped while a move is being validated or its coin still glides, so one click cannot be
        // applied twice.
        if (!gameprgs.isupdatepossible)
        {
            audio.Play();
            gameprgs.path = gameObject;
            gameprgs.checkpossibility();
            gameprgs.current.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameprgs.current.transform.position.z);
        }
    }
}
