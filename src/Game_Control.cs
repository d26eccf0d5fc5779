/*
 * Holds the central game state and turn flow. Turn, mode, dice value, throws left, the field array
 * f and winner are static, so other scripts read and write them directly and they outlive a scene
 * reload, which is why Awake and Start reset them. Awake fills the seat types in players from the
 * setup object, and Start creates the pieces, sets the first throw count and enters dice mode.
 * ChangeMode gives a six another throw and otherwise calls ChangePlayer, which hands the turn to
 * the next active seat. Update watches f for a winner and moves the turn indicator, and OnGUI then
 * swaps in the end-of-game view.
 */
using System;
using UnityEngine;

using Object = UnityEngine.Object;

[Serializable]
public class Game_Control : MonoBehaviour
{
    public Game_Control()
    {
        Showadd = true;
    }

    /// <summary>
    /// Indexed by seat number 1 to 4, so it needs at least five entries. A seat counts as active
    /// only when it holds Player.human or Player.cpu.
    /// </summary>
    public int[] players;
    [NonSerialized]
    public static int turn;
    public GameObject p1o;
    public GameObject p3o;
    public GameObject p2o;
    public GameObject p4o;
    public GameObject pause;
    public GameObject particles;
    [NonSerialized]
    public static int oldturn = -1;
    [NonSerialized]
    public static int[] f;
    [NonSerialized]
    public static int[] p1start = new int[(5)];
    [NonSerialized]
    public static int[] p3start = new int[(5)];
    [NonSerialized]
    public static int[] p2start = new int[(5)];
    [NonSerialized]
    public static int[] p4start = new int[(5)];
    /// <summary>
    /// Mode.dice while waiting for a throw, Mode.select while a piece must be chosen.
    /// </summary>
    [NonSerialized]
    public static int gameMode;
    /// <summary>
    /// Names of scene objects whose positions become the base spots, read at indices 1 to 4.
    /// </summary>
    public string[] p1base;
    public string[] p2base;
    public string[] p3base;
    public string[] p4base;
    [NonSerialized]
    public static int diceNo;
    [NonSerialized]
    public static int throwNo;
    [NonSerialized]
    public static UnityScript.Lang.Array moveList;
    [NonSerialized]
    public static GameObject selection;
    [NonSerialized]
    public static Vector3 startPos;
    [NonSerialized]
    public static int cmove;
    [HideInInspector]
    public float counter;
    public GameObject[] p1pieces;
    public GameObject[] p2pieces;
    public GameObject[] p3pieces;
    public GameObject[] p4pieces;
    public Moving_Dice diceScript;
    public Cpu_Control cpuScript;
    public GUISkin ludoSkin;
    [NonSerialized]
    public static int winner;
    public AudioClip pieceSound;
    public AudioClip diceSound;
    public AudioClip winSound;
    public Texture2D Win_Dialog;
    public Texture2D lose_Dialog;
    public Texture2D Restart;
    public Texture2D Menu;
    /// <summary>
    /// Lets the ad call in CheckForWinner run at most once per instance.
    /// </summary>
    public bool Showadd;
    public GameObject Admobe;
    public bool Correct;
    public GameObject[] OtherObject;
    public GameObject allParticle;
    public GameObject maincamera;
    public GameObject Win_Dialog1;
    public GameObject lose_Dialog1;
    /// <summary>
    /// Turn indicators; element turn - 1 is lit for the current turn.
    /// </summary>
    public GameObject[] blinkimage;

    /// <summary>
    /// Awake sets players, turn, winner and f from the setup object before Start creates pieces,
    /// because CreatePlayers reads players. oldturn is cleared so that Update lights the first turn.
    /// </summary>
    public void Awake()
    {
        oldturn = -1;
        AdsManager.Instance.HideBannner();
        allParticle.SetActive(false);
        maincamera.SetActive(false);
        Win_Dialog1.SetActive(false);
        lose_Dialog1.SetActive(false);
        for (int i = 0; i < OtherObject.Length; i++)
        {
            OtherObject[i].SetActive(true);
        }
        setup setupScript = null;
        // Layout 4 and the final branch fill seats 1 and 3, layout 2 also fills seat 2, and layout
        // 1 fills all four. Seats that are not written keep their inspector values. The final
        // branch, which covers every computer game, reads p3set for seat 3 where the others read
        // p2set.
        if (Main_Menu.iscomputer == false && Main_Menu.layout == 4)
        {
            setupScript = GameObject.Find("setup").GetComponent<setup>();
            players[1] = setup.p1set;
            players[3] = setup.p2set;
            turn = setupScript.gTurn;
            winner = 0;
            // f is rebuilt in every branch, so a reloaded scene does not inherit the previous
            // game's fields.
            f = new int[57];
        }
        else if (Main_Menu.iscomputer == false && Main_Menu.layout == 1)
        {
            setupScript = GameObject.Find("setup").GetComponent<setup>();
            players[1] = setup.p1set;
            players[3] = setup.p2set;
            players[2] = setup.p0set;
            players[4] = setup.p4set;
            turn = setupScript.gTurn;
            winner = 0;
            f = new int[57];
        }
        else if (Main_Menu.iscomputer == false && Main_Menu.layout == 2)
        {
            setupScript = GameObject.Find("setup").GetComponent<setup>();
            players[1] = setup.p1set;
            players[3] = setup.p2set;
            players[2] = setup.p0set;
            turn = setupScript.gTurn;
            winner = 0;
            f = new int[57];
        }
        else
        {
            setupScript = GameObject.Find("setup").GetComponent<setup>();
            players[1] = setup.p1set;
            players[3] = setup.p3set;
            turn = setupScript.gTurn;
            winner = 0;
            f = new int[57];
        }
    }

    public void Start()
    {
        Showadd = true;
        diceScript = GameObject.Find("dice").GetComponent<Moving_Dice>();
        cpuScript = GameObject.Find("CPU").GetComponent<Cpu_Control>();
        // CreatePlayers has to run first, because CheckThrowNo counts the created pieces by tag.
        CreatePlayers();
        // This sets throwNo for the starting player before Mode.dice (waiting for a throw) is
        // entered.
        CheckThrowNo(turn);
        gameMode = (int)Mode.dice;
        cpuScript.isThrow = false;
        cpuScript.isSelect = false;
        Destroy(GameObject.Find("setup"));
    }

    public void Update()
    {
        if (winner == 0)
        {
            // This runs only while winner is 0, so the win sound, particles and ad fire once.
            CheckForWinner();
        }
        if (turn != oldturn)
        {
            // A turn outside 1 to 4 leaves oldturn unchanged, so the check repeats each frame.
            if (turn == 1)
            {
                blinkimage[0].SetActive(true);
                blinkimage[1].SetActive(false);
                blinkimage[2].SetActive(false);
                blinkimage[3].SetActive(false);
                oldturn = turn;
            }
            else if (turn == 2)
            {
                blinkimage[0].SetActive(false);
                blinkimage[1].SetActive(true);
                blinkimage[2].SetActive(false);
                blinkimage[3].SetActive(false);
                oldturn = turn;
            }
            else if (turn == 3)
            {
                blinkimage[0].SetActive(false);
                blinkimage[1].SetActive(false);
                blinkimage[2].SetActive(true);
                blinkimage[3].SetActive(false);
                oldturn = turn;
            }
            else if (turn == 4)
            {
                blinkimage[0].SetActive(false);
                blinkimage[1].SetActive(false);
                blinkimage[2].SetActive(false);
                blinkimage[3].SetActive(true);
                oldturn = turn;
            }
        }
    }

    public void CreatePlayers()
    {
        // Each piece goes to its base object's position and is told its base slot i, 1 to 4, while
        // the pieces array itself is 0-based.
        if (players[1] == (int)Player.human || players[1] == (int)Player.cpu)
        {
            p1pieces = new GameObject[4];
            for (int i = 1; i <= 4; i++)
            {
                Vector3 pos = GameObject.Find(p1base[i]).transform.position;
                GameObject piece = (GameObject)Instantiate(p1o, pos, Quaternion.identity);
                p1start[i] = 1;
                p1pieces[i - 1] = piece;
                piece.GetComponent<Token_Move>().baseField = i;
            }
        }
        if (players[2] == (int)Player.human || players[2] == (int)Player.cpu)
        {
            p2pieces = new GameObject[4];
            for (int i = 1; i <= 4; i++)
            {
                Vector3 pos1 = GameObject.Find(p2base[i]).transform.position;
                // Seats 2 and 4 get a fixed height of 7.3 instead of the base object's height.
                pos1.y = 7.3f;
                GameObject piece = (GameObject)Instantiate(p2o, pos1, Quaternion.identity);
                p2start[i] = 1;
                p2pieces[i - 1] = piece;
                piece.GetComponent<Token_Move>().baseField = i;
            }
        }
        if (players[3] == (int)Player.human || players[3] == (int)Player.cpu)
        {
            p3pieces = new GameObject[4];
            for (int i = 1; i <= 4; i++)
            {
                Vector3 pos2 = GameObject.Find(p3base[i]).transform.position;
                GameObject piece = (GameObject)Instantiate(p3o, pos2, Quaternion.identity);
                p3start[i] = 1;
                p3pieces[i - 1] = piece;
                piece.GetComponent<Token_Move>().baseField = i;
            }
        }
        if (players[4] == (int)Player.human || players[4] == (int)Player.cpu)
        {
            p4pieces = new GameObject[4];
            for (int i = 1; i <= 4; i++)
            {
                Vector3 pos3 = GameObject.Find(p4base[i]).transform.position;
                pos3.y = 7.3f;
                GameObject piece = (GameObject)Instantiate(p4o, pos3, Quaternion.identity);
                p4start[i] = 1;
                p4pieces[i - 1] = piece;
                piece.GetComponent<Token_Move>().baseField = i;
            }
        }
    }

    public void ChangeMode()
    {
        // A six gives the same seat exactly one more throw; any other face passes the turn on.
        if (diceNo == 6)
        {
            gameMode = (int)Mode.dice;
            cpuScript.isThrow = false;
            cpuScript.isSelect = false;
            throwNo = 1;
        }
        else
        {
            ChangePlayer();
            gameMode = (int)Mode.dice;
            cpuScript.isThrow = false;
            cpuScript.isSelect = false;
        }
    }

    public void ChangePlayer()
    {
        int i;
        i = 0;
        // Tries the following seats in order, wrapping after 4: with turn 3 and seat 4 empty, j =
        // 2 gives 5 - 4 = 1. At j = 4 the search reaches the current seat again, so a lone active
        // seat keeps the turn.
        for (int j = 1; j < 5; j++)
        {
            i = turn;
            i += j;
            if (i > 4)
            {
                i -= 4;
            }
            if (players[i] == (int)Player.human || players[i] == (int)Player.cpu)
            {
                turn = i;
                // The new seat's throw count depends on how many of its pieces are in game.
                CheckThrowNo(i);
                break;
            }
        }
        gameMode = (int)Mode.dice;
        cpuScript.isThrow = false;
        cpuScript.isSelect = false;
    }

    /// <summary>
    /// A player with no piece in game gets three throws; otherwise they get one.
    /// </summary>
    public void CheckThrowNo(int a)
    {
        int count = 0;
        string tag = null;
        GameObject[] pieces = null;
        int mode = 0;
        // A value outside 1 to 4 leaves tag null.
        switch (a)
        {
            case 1:
                tag = "P1";
                break;
            case 2:
                tag = "P2";
                break;
            case 3:
                tag = "P3";
                break;
            case 4:
                tag = "P4";
                break;
        }
        pieces = GameObject.FindGameObjectsWithTag(tag);
        foreach (GameObject piece in pieces)
        {
            // Only Mode ingame counts, so pieces in base or in any other mode add nothing; a
            // single piece in game already limits the turn to one throw.
            mode = piece.GetComponent<Token_Move>().pMode;
            if (mode == (int)PieceMode.ingame)
            {
                count++;
            }
        }
        if (count == 0)
        {
            throwNo = 3;
        }
        else
        {
            throwNo = 1;
        }
    }

    public void MainMenu()
    {
        // Loads scene 0 and destroys this game object.
        Application.LoadLevel(0);
        Object.Destroy(gameObject);
    }

    /// <summary>
    /// Start destroyed the setup object that Awake reads, so a new game goes through the seat setup,
    /// which keeps the game type chosen in the menu.
    /// </summary>
    public void RestartButton()
    {
        Application.LoadLevel(2);
    }

    public void OnGUI()
    {
        GUI.skin = ludoSkin;
        int i;
        // OnGUI runs on every GUI event, so these objects are set again each time while a winner
        // exists. Only winner 1 gets the win dialog; seats 2, 3 and 4 all get the lose dialog.
        if (winner != 0 && winner == 1)
        {
            allParticle.SetActive(true);
            maincamera.SetActive(true);
            Win_Dialog1.SetActive(true);
            lose_Dialog1.SetActive(false);
            for (i = 0; i < OtherObject.Length; i++)
            {
                OtherObject[i].SetActive(false);
            }
            pause.SetActive(false);
        }
        else if (winner != 0 && winner == 3)
        {
            allParticle.SetActive(true);
            maincamera.SetActive(true);
            Win_Dialog1.SetActive(false);
            lose_Dialog1.SetActive(true);
            for (i = 0; i < OtherObject.Length; i++)
            {
                OtherObject[i].SetActive(false);
            }
        }
        else if (winner != 0 && winner == 2)
        {
            allParticle.SetActive(true);
            maincamera.SetActive(true);
            Win_Dialog1.SetActive(false);
            lose_Dialog1.SetActive(true);
            i = 0;
            for (; i < OtherObject.Length; i++)
            {
                OtherObject[i].SetActive(false);
            }
        }
        else if (winner != 0 && winner == 4)
        {
            allParticle.SetActive(true);
            maincamera.SetActive(true);
            Win_Dialog1.SetActive(false);
            lose_Dialog1.SetActive(true);
            for (int j = 0; j < OtherObject.Length; j++)
            {
                OtherObject[j].SetActive(false);
            }
        }
    }

    public void CheckForWinner()
    {
        int c1 = 0;
        int c2 = 0;
        int c3 = 0;
        int c4 = 0;
        // A seat wins when all four of f[q] to f[q + 3] hold its number: 53 to 56 for seat 1, 25
        // to 28 for seat 3, 39 to 42 for seat 2 and 11 to 14 for seat 4. Seats are checked in that
        // order, and only the first full set is taken.
        int q = 53;
        int h = 0;
        int k = 0;
        for (; h < 4; h++)
        {
            k = q + h;
            if (f[k] == 1)
            {
                c1++;
            }
        }
        if (c1 == 4)
        {
            // Showadd keeps the ad call and the log line to a single run.
            if (Showadd)
            {
                AdsManager.Instance.ShowUnityaddAndAdmob();
                Showadd = false;
                print("P1 win");
            }
            winner = 1;
            // audio is this object's AudioSource; PlayOneShot lets clips overlap instead of
            // cutting each other off.
            audio.PlayOneShot(winSound);
            Instantiate(particles, new Vector3(1.56f, 8.5f, -112.49f), Quaternion.identity);
        }
        else
        {
            q = 25;
            h = 0;
            k = 0;
            for (; h < 4; h++)
            {
                k = q + h;
                if (f[k] == 3)
                {
                    c3++;
                }
            }
            if (c3 == 4)
            {
                if (Showadd)
                {
                    AdsManager.Instance.ShowUnityaddAndAdmob();
                    Showadd = false;
                    print("P3_Win");
                }
                winner = 3;
                audio.PlayOneShot(winSound);
                Instantiate(particles, new Vector3(1.56f, 8.5f, -112.49f), Quaternion.identity);
            }
            else
            {
                q = 39;
                h = 0;
                k = 0;
                for (; h < 4; h++)
                {
                    k = q + h;
                    if (f[k] == 2)
                    {
                        c2++;
                    }
                }
                if (c2 == 4)
                {
                    if (Showadd)
                    {
                        AdsManager.Instance.ShowUnityaddAndAdmob();
                        Showadd = false;
                        print("P2_Win");
                    }
                    winner = 2;
                    audio.PlayOneShot(winSound);
                    Instantiate(particles, new Vector3(1.56f, 8.5f, -112.49f), Quaternion.identity);
                }
                else
                {
                    q = 11;
                    h = 0;
                    k = 0;
                    for (; h < 4; h++)
                    {
                        k = q + h;
                        if (f[k] == 4)
                        {
                            c4++;
                        }
                    }
                    if (c4 == 4)
                    {
                        if (Showadd)
                        {
                            AdsManager.Instance.ShowUnityaddAndAdmob();
                            Showadd = false;
                            print("P4_Win");
                        }
                        winner = 4;
                        audio.PlayOneShot(winSound);
                        Instantiate(particles, new Vector3(1.56f, 8.5f, -112.49f), Quaternion.identity);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moving_Dice calls DiceSound when a spin ends.
    /// </summary>
    public void MoveSound()
    {
        audio.PlayOneShot(pieceSound);
    }

    public void DiceSound()
    {
        audio.PlayOneShot(diceSound);
    }
}
