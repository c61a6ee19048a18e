/*
 * Keeps a 9 by 5 board of owners and coin objects, and checks and applies each move a player makes
 * by clicking a coin and then a board point. checkpossibility tests the clicked point against the
 * coin's neighbour lists and the shape of the step or jump, then updates owners, coins and the
 * coin's grid data. Update glides the coin toward the point while movecoin is set. nullify,
 * scheduled shortly afterwards, refreshes counts and turn indicators, clears the selection and
 * ends the game when a colour has no active coins.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the board state and referees moves: owners stores 0 for empty or the owning PlayerId, coins
/// holds the GameObject at each point.
/// </summary>
public class gameprogress : MonoBehaviour {

    public AudioSource died;
    /// <summary>
    /// The coin selected by a click; while it is null, checkpossibility does nothing.
    /// </summary>
    public GameObject coin;
    /// <summary>
    /// The board point clicked last; nullify sets it back to null.
    /// </summary>
    public GameObject path;
    public GameObject current;

    private playermove plyr;
    /// <summary>
    /// Indexed [x, y], with x from 0 to 8 and y from 0 to 4, matching the grid coordinates on coins
    /// and points.
    /// </summary>
    public int[,] owners = new int[9,5];

    public GameObject[,] coins = new GameObject[9, 5];
    public GameObject[,] paths = new GameObject[9, 5];

    public Text count1;
    public Text count2;
    public Text playerturntext;

    public Text winnerText;

    private jumpspossible jmps;

    /// <summary>
    /// The id of the player whose coins may be selected; it switches between 1 and 2 after each
    /// move that captures nothing.
    /// </summary>
    public int moveofid = 1;
    /// <summary>
    /// While true, path clicks and coin picks are ignored, so a click cannot start a second move
    /// mid-check or while the moved coin still glides; nullify clears it.
    /// </summary>
    public bool isupdatepossible = false;
    /// <summary>
    /// Set when the accepted move jumps an opposing coin, whose grid position is then held in
    /// removex and removey.
    /// </summary>
    public bool removecoin = false;
    private int playerturn = 1;

    public bool movecoin = false;

    private int removex;
    private int removey;

    public GameObject gameobject1;
    public GameObject gameobject2;

    public GameObject gameoverscreen;
    public GameObject winningstrips;

    public bool isitonline;
    public GameObject burst;

	// Use this for initialization
	void Start () {
        // Empties the grid, then registers each yellow or red coin at the GridX and GridY of its
        // playermove, so owners matches the starting layout.
        int i, j;
	    for(i = 0;i<9;i++)
        {
            for(j=0;j<5;j++)
            {
                owners[i, j] = 0;
                coins[i, j] = null;
            }
        }
        GameObject[] tagged = GameObject.FindGameObjectsWithTag("yellowcoins");

        for (int a = 0; a < tagged.Length; a++)
        {
            playermove plmove = tagged[a].GetComponent<playermove>();
            coins[plmove.GridX, plmove.GridY] = tagged[a];
            owners[plmove.GridX, plmove.GridY] = plmove.PlayerId;
        }


        tagged = GameObject.FindGameObjectsWithTag("redcoins");
        for (int a = 0; a < tagged.Length; a++)
        {
            playermove plmove = tagged[a].GetComponent<playermove>();
            coins[plmove.GridX, plmove.GridY] = tagged[a];
            owners[plmove.GridX, plmove.GridY] = plmove.PlayerId;
        }

        tagged = GameObject.FindGameObjectsWithTag("path");
        for(int a = 0;a<tagged.Length;a++)
        {
            jumpspossible point = tagged[a].GetComponent<jumpspossible>();
            paths[point.currentx, point.currenty] = tagged[a];
        }

	}
	
    public void checkpossibility()
    {
        if (coin == null)
            return;
        // plyr and jmps must be set before isinlist runs, because isinlist reads both.
        plyr = coin.GetComponent<playermove>();
        int i = plyr.GridX;
        int j = plyr.GridY;

        jmps = path.GetComponent<jumpspossible>();
        int k = jmps.currentx;
        int l = jmps.currenty;
        // The flags are cleared first, so a rejected click leaves no move pending.
        isupdatepossible = false;
        removecoin = false;
        movecoin = false;
        // The target must be empty and must be listed among the coin's neighbour coordinates;
        // clicking the coin's own point fails because that point holds the coin's id.
        if (owners[k, l] == 0 && isinlist())
        {
            print(Mathf.Abs(k - i) + Mathf.Abs(l - j) + "");
            // The branches are tried in order: orthogonal step, diagonal step, diagonal jump by 2
            // on both axes, straight jump. A shape such as 2 by 1 matches none and is rejected.
            if ( Mathf.Abs(k - i) + Mathf.Abs( l - j) < 2)
            {
                isupdatepossible = true;
            }
            else if(Mathf.Abs(k-i)==1 && Mathf.Abs(l-j)==1)
            {
                isupdatepossible = true;
            }
            else if(Mathf.Abs(k-i)==2 && Mathf.Abs(l-j)==2)
            {
                // For a jump, the middle point must hold an opposing coin; a coin at (2,2) clicked
                // onto (4,4) checks (3,3).
                if(k < i && l < j)
                {
                    if (owners[i - 1, j - 1] != 0 && owners[i - 1, j - 1] != plyr.PlayerId)
                    {
                        isupdatepossible = true;
                        removecoin = true;
                        removex = i - 1;
                        removey = j - 1;
                    }
                }
                else if(k > i && l > j)
                {
                    if (owners[i + 1, j + 1] != 0 && owners[i + 1, j + 1] != plyr.PlayerId)
                    {
                        isupdatepossible = true;
                        removecoin = true;
                        removex = i + 1;
                        removey = j + 1;
                    }
                }
                else if(k < i && l > j)
                {
                    if (owners[i - 1, j + 1] != 0 && owners[i - 1, j + 1] != plyr.PlayerId)
                    {
                        isupdatepossible = true;
                        removecoin = true;
                        removex = i - 1;
                        removey = j + 1;
                    }
                }
                else if(k > i && l < j)
                {
                    if (owners[i + 1, j - 1] != 0 && owners[i + 1, j - 1] != plyr.PlayerId)
                    {
                        isupdatepossible = true;
                        removecoin = true;
                        removex = i + 1;
                        removey = j - 1;
                    }
                }
            }
            else if(Mathf.Abs(k-i) + Mathf.Abs(l-j) == 2)
            {
                print("a");
                // Only straight jumps get here, because a distance of 2 with both differences at 1
                // was already taken by the diagonal step; a move from (2,2) to (2,4) checks (2,3).
                if(k == i && l > j)
                {
                    if (owners[i , j + 1] != 0 && owners[i , j + 1] != plyr.PlayerId)
                    {
                        isupdatepossible = true;
                        removecoin = true;
                        removex = i ;
                        removey = j + 1;
                    }
                }
                else if(k > i && l == j)
                {
                    if (owners[i + 1, j ] != 0 && owners[i + 1, j ] != plyr.PlayerId)
                    {
                        isupdatepossible = true;
                        removecoin = true;
                        removex = i + 1;
                        removey = j ;
                    }
                }
                else if(k == i && l < j)
                {
                    if (owners[i, j - 1] != 0 && owners[i, j - 1] != plyr.PlayerId)
                    {
                        isupdatepossible = true;
                        removecoin = true;
                        removex = i;
                        removey = j - 1;
                    }
                }
                else if(k < i && l == j)
                {
                    if (owners[i - 1, j] != 0 && owners[i - 1, j] != plyr.PlayerId)
                    {
                        isupdatepossible = true;
                        removecoin = true;
                        removex = i - 1;
                        removey = j;
                    }
                }
            }
        }
        print(isupdatepossible);
        if (isupdatepossible)
        {
            owners[i, j] = 0;
            owners[k, l] = plyr.PlayerId;
            coins[k, l] = coin;
            if (removecoin)
            {
                // Deactivating the captured coin drops it from the tag searches that nullify
                // counts with.
                owners[removex, removey] = 0;
                burst.transform.position = coins[removex, removey].transform.position;
                // Switching the burst off before switching it on makes it activate again even if
                // an earlier capture left it active.
                burst.SetActive(false);
                burst.SetActive(true);
                died.Play();
                coins[removex, removey].SetActive(false);
            }
            else
            {
                // Only a plain move hides the marker and passes the turn; after a capture the same
                // player moves again.
                current.SetActive(false);              
                if (moveofid == 1)
                {
                    moveofid = 2;
                }
                else
                {
                    moveofid = 1;
                }
            }
            movecoin = true;
            // The coin takes the target point's coordinates and neighbour lists, which isinlist
            // reads on the coin's next move.
            plyr.GridX = jmps.currentx;
            plyr.GridY = jmps.currenty;
            plyr.possiblex = jmps.possiblex;
            plyr.possibley = jmps.possibley;
            // The delay is twenty times the last frame's duration, about a third of a second at 60
            // frames per second; until then isupdatepossible stays true and blocks clicks.
            Invoke("nullify", Time.deltaTime * 20);
        }
        
    }

    /// <summary>
    /// Returns true when the clicked point's coordinates appear at the same index of possiblex and
    /// possibley, which are read as pairs.
    /// </summary>
    private bool isinlist()
    {
        bool result = false;
        for (int i = 0; i < plyr.possiblex.Length; i++)
        {
            if (jmps.currentx == plyr.possiblex[i] && jmps.currenty == plyr.possibley[i])
            {
                result = true;
            }
        }
        return result;
    }
	void Update () {
        if (movecoin)
        {
            // Each frame covers half of the remaining distance and keeps the coin's own z; from 10
            // units away the gap is 5, then 2.5, and about 0.00001 after 20 frames.
            coin.transform.position = Vector3.Lerp(coin.transform.position, new Vector3(path.transform.position.x, path.transform.position.y, coin.transform.position.z), 0.5f);
        }
	}

    private void nullify()
    {
        
        // FindGameObjectsWithTag returns only active objects, so captured coins are no longer
        // counted.
        GameObject[] tagged = GameObject.FindGameObjectsWithTag("redcoins");
        int length = tagged.Length;
        count1.text = "" + length;
        tagged = GameObject.FindGameObjectsWithTag("yellowcoins");
        int ylength = tagged.Length;
        count2.text = "" + ylength;
        if (moveofid == 1)
        {
            gameobject1.SetActive(true);
            gameobject2.SetActive(false);
        }
        else
        {
            gameobject1.SetActive(false);
            gameobject2.SetActive(true);
        }
        movecoin = false;
        isupdatepossible = false;
        // After a capture the coin stays selected, so its owner can continue from the new point;
        // otherwise the selection is dropped.
        if (!removecoin)
            coin = null;
        else
        {
            removecoin = false;
        }
        path = null;
        if (ylength == 0 || length == 0)
        {
            gameoverscreen.SetActive(true);
            winningstrips.SetActive(true);
            gameover(length, ylength);
        }
    }

    /// <summary>
    /// Only the second count decides the message: zero yellow coins means player 1 won.
    /// </summary>
    private void gameover(int player1count, int player2count)
    {
        if(player2count == 0)
        {
            winnerText.text = "Player 1 won";
        }
        else
        {
            winnerText.text = "Player 2 won";
        }
    }

    void UpdateArray(int x, int y, int id)
    {
        plyr.GridX = jmps.currentx;
        plyr.GridY = jmps.currenty;
        plyr.possiblex = jmps.possiblex;
        plyr.possibley = jmps.possibley;
        owners[x, y] = id;
        if (id == 1)
        {
            moveofid = 2;
            current.SetActive(false);
        }
        else
        {
            moveofid = 1;
            current.SetActive(false);
        }
    }

}
