using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A coin on the board. PlayerId must match the ids gameprogress uses: 1 or 2, with 0 meaning
/// empty.
/// </summary>
public class playermove : MonoBehaviour {

    public int PlayerId;
    public gameprogress gameprgs;
    public int GridX;
    public int GridY;
    public jumpspossible nowpos;

    public int[] possiblex;
    public int[] possibley;

    public AudioSource buttonsound;

	// Use this for initialization
	void Start () {
        // The coin takes its starting point and reachable points from the path it stands on, so
        // nowpos must be set in the scene.
        GridX = nowpos.currentx;
        GridY = nowpos.currenty;
        possiblex = nowpos.possiblex;
        possibley = nowpos.possibley;
        buttonsound = gameObject.GetComponent<AudioSource>();
	}
	
    void OnMouseDown()
    {
        // Only the player whose turn it is can select a coin, and not while a moved coin still
        // glides; clicks on the other colour do nothing.
        if (PlayerId == gameprgs.moveofid && !gameprgs.isupdatepossible)
        {
            buttonsound.Play();
            gameprgs.coin = gameObject;
            gameprgs.current.SetActive(true);
            gameprgs.current.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameprgs.current.transform.position.z);
        }
    }

}
