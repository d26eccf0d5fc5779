/*
 * Drives computer-controlled seats. While it is a CPU seat's turn, Update waits throwDelay seconds
 * and then asks the dice to roll; in select mode it waits selectDelay seconds and then picks a
 * piece. isThrow and isSelect stop an action from repeating within one phase, and Game_Control and
 * Moving_Dice clear them when a new throw or selection is due. SelectPiece scores the seat's four
 * pieces with GetPieceScore and clicks the best one through its Token_Move. counter is shared by
 * both waits and is reset to 0 whenever an action fires.
 */
using System;
using UnityEngine;

[Serializable]
public class Cpu_Control : MonoBehaviour
{
    public Game_Control gameScript;
    public Moving_Dice diceScript;
    public float counter;
    public float throwDelay;
    public float selectDelay;
    public bool isThrow;
    public bool isSelect;
    /// <summary>
    /// These are inspector-set score weights. newPiece is for bringing a piece out of base, canEat
    /// and inHouse are bonuses added to a movable piece, and roadValue is multiplied by the piece's
    /// road.
    /// </summary>
    public int newPiece;
    public int canEat;
    public int inHouse;
    public int roadValue;

    public void Start()
    {
        gameScript = GameObject.Find("game").GetComponent<Game_Control>();
        diceScript = GameObject.Find("dice").GetComponent<Moving_Dice>();
    }

    public void Update()
    {
        if (Game_Control.gameMode == (int)Mode.dice && Game_Control.winner == 0)
        {
            // players is indexed by seat number, so only a seat marked Player.cpu is acted on
            // here.
            if (gameScript.players[Game_Control.turn] == (int)Player.cpu && !isThrow)
            {
                if (counter >= throwDelay)
                {
                    counter = 0;
                    diceScript.CPUDice();
                    isThrow = true;
                }
                else
                {
                    // counter grows in seconds, independent of frame rate.
                    counter += 1 * Time.deltaTime;
                }
            }
        }
        // Mode.select means the current throw has at least one legal move and a piece must be
        // chosen.
        if (Game_Control.gameMode == (int)Mode.select && gameScript.players[Game_Control.turn] == (int)Player.cpu && !isSelect)
        {
            if (counter >= selectDelay)
            {
                counter = 0;
                SelectPiece();
                isSelect = true;
            }
            else
            {
                counter += 1 * Time.deltaTime;
            }
        }
    }

    public void SelectPiece()
    {
        int[] scoreArray = null;
        // Because the comparison is a strict > and max starts at 0, the first of equal scores
        // wins, and if every score is 0, piece 0 is clicked. The four branches differ only in the
        // pieces array and player number they use.
        int max = 0;
        int maxIndex = 0;
        int score = 0;
        int turn = Game_Control.turn;

        int j;
        if (turn == 1)
        {
            if (gameScript.players[1] == (int)Player.cpu)
            {
                scoreArray = new int[4];
                for (j = 0; j < 4; j++)
                {
                    scoreArray[j] = GetPieceScore(gameScript.p1pieces[j]);
                }
                for (j = 0; j < 4; j++)
                {
                    score = scoreArray[j];
                    if (score > max)
                    {
                        max = score;
                        maxIndex = j;
                    }
                }
                isSelect = true;
                gameScript.p1pieces[maxIndex].GetComponent<Token_Move>().Click(1);
            }
        }
        else if (turn == 3)
        {
            if (gameScript.players[3] == (int)Player.cpu)
            {
                scoreArray = new int[4];
                for (j = 0; j < 4; j++)
                {
                    scoreArray[j] = GetPieceScore(gameScript.p3pieces[j]);
                }
                for (j = 0; j < 4; j++)
                {
                    score = scoreArray[j];
                    if (score > max)
                    {
                        max = score;
                        maxIndex = j;
                    }
                }
                isSelect = true;
                gameScript.p3pieces[maxIndex].GetComponent<Token_Move>().Click(3);
            }
        }
        else if (turn == 2)
        {
            if (gameScript.players[2] == (int)Player.cpu)
            {
                scoreArray = new int[4];
                for (j = 0; j < 4; j++)
                {
                    scoreArray[j] = GetPieceScore(gameScript.p2pieces[j]);
                }
                for (j = 0; j < 4; j++)
                {
                    score = scoreArray[j];
                    if (score > max)
                    {
                        max = score;
                        maxIndex = j;
                    }
                }
                isSelect = true;
                gameScript.p2pieces[maxIndex].GetComponent<Token_Move>().Click(2);
            }
        }
        else if (turn == 4)
        {
            if (gameScript.players[4] == (int)Player.cpu)
            {
                scoreArray = new int[4];
                for (j = 0; j < 4; j++)
                {
                    scoreArray[j] = GetPieceScore(gameScript.p4pieces[j]);
                }
                for (j = 0; j < 4; j++)
                {
                    score = scoreArray[j];
                    if (score > max)
                    {
                        max = score;
                        maxIndex = j;
                    }
                }
                isSelect = true;
                gameScript.p4pieces[maxIndex].GetComponent<Token_Move>().Click(4);
            }
        }
    }

    public int GetPieceScore(GameObject a)
    {
        int Result = 0;
        int mode = 0;
        int field = 0;
        bool canMove = default(bool);
        bool canEat = default(bool);
        int road = 0;
        bool inHouse = default(bool);
        Token_Move script = a.GetComponent<Token_Move>();
        mode = script.pMode;
        // Packed pieces always score 0.
        if (mode == (int)PieceMode.pack)
        {
            return 0;
        }
        // A piece in base scores only on a six, and only when its start field is not already taken
        // by the current player.
        if (mode == (int)PieceMode.@base && Game_Control.diceNo == 6)
        {
            field = script.sField;
            if (Game_Control.f[field] != Game_Control.turn)
            {
                // A base piece on a six with a free start field scores just newPiece, since the
                // ingame block below is skipped for it.
                Result = Result + newPiece;
            }
            else
            {
                return 0;
            }
        }
        else if (mode == (int)PieceMode.@base && Game_Control.diceNo != 6)
        {
            return 0;
        }
        // Example: a movable piece that can capture, with canEat 50, not in house, road 10 and
        // roadValue 2, scores 100 + 50 + 10 × 2 = 170.
        if (mode == (int)PieceMode.ingame)
        {
            canMove = script.CanCPUMove();
            if (canMove)
            {
                Result = Result + 100;
                canEat = script.CanCPUEat();
                if (canEat)
                {
                    // this.canEat and this.inHouse are the weight fields; the locals of the same
                    // names only hold the yes/no answers.
                    Result = Result + this.canEat;
                }
                inHouse = script.IsCPUHouse();
                if (inHouse)
                {
                    Result = Result + this.inHouse;
                }
                road = script.road;
                Result = Result + road * roadValue;
            }
            else
            {
                return 0;
            }
        }
        return Result;
    }
}
