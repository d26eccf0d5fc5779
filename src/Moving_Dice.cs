/*
 * Rolls and shows the die. A human click or CPUDice puts a face from 1 to 6 into the static drop
 * and starts a spin. When the spin ends, SetDice turns the die to that face, stores it in
 * Game_Control.diceNo, uses up one throw and calls ChangeMode. ChangeMode asks CheckForMove
 * whether any of the current seat's pieces can move and sets the next phase from the answer.
 */
using System;
using UnityEngine;

[Serializable]
public class Moving_Dice : MonoBehaviour
{
    [NonSerialized]
    public static int drop;
    public float counter;
    public bool count;
    public Game_Control gameScript;
    public Cpu_Control cpuScript;
    public AudioClip diceSound;

    public void Start()
    {
        gameScript = GameObject.Find("game").GetComponent<Game_Control>();
        cpuScript = GameObject.Find("CPU").GetComponent<Cpu_Control>();
    }

    public void Update()
    {
        if (count)
        {
            // counter gains 10 per second, so the spin ends after about one second at any frame
            // rate. Meanwhile the die turns 1000 degrees per second about each axis.
            counter += 10 * Time.deltaTime;
            transform.Rotate(1000 * Time.deltaTime, 1000 * Time.deltaTime, 1000 * Time.deltaTime);
            if (counter >= 10)
            {
                counter = 0;
                this.count = false;
                gameScript.DiceSound();
                SetDice();
            }
        }
    }

    public void OnMouseUp()
    {
        if (Game_Control.gameMode == (int)Mode.dice && Game_Control.winner == 0 && gameScript.players[Game_Control.turn] == (int)Player.human && count == false)
        {
            // Random.Range with int bounds excludes the upper one, so this gives 1 to 6. The count
            // check blocks a second roll while the die spins.
            drop = UnityEngine.Random.Range(1, 7);
            count = true;
        }
    }

    public void CPUDice()
    {
        if (!count)
        {
            drop = UnityEngine.Random.Range(1, 7);
            count = true;
        }
    }

    public void SetDice()
    {
        int i = drop;
        if (i == 1)
        {
            transform.eulerAngles = new Vector3(0, 135, 180);
        }
        else if (i == 2)
        {
            transform.eulerAngles = new Vector3(90, 45, 0);
        }
        else if (i == 3)
        {
            transform.eulerAngles = new Vector3(0, 45, -90);
        }
        else if (i == 4)
        {
            transform.eulerAngles = new Vector3(0, 45, 90);
        }
        else if (i == 5)
        {
            transform.eulerAngles = new Vector3(-90, 45, 0);
        }
        else if (i == 6)
        {
            transform.eulerAngles = new Vector3(0, 135, 0);
        }
        // Example: drop 4 with throwNo 3 leaves two throws.
        Game_Control.diceNo = drop;
        Game_Control.throwNo--;
        ChangeMode();
    }

    /// <summary>
    /// With a legal move, Mode.select waits for a piece to be chosen. Otherwise a six or remaining
    /// throws allow another throw, and with neither the turn passes.
    /// </summary>
    public void ChangeMode()
    {
        bool result = CheckForMove();
        if (result)
        {
            Game_Control.gameMode = (int)Mode.select;
            cpuScript.isSelect = false;
        }
        else
        {
            // This runs after SetDice has already lowered throwNo, so a six with no legal move
            // still leaves exactly one throw.
            if (Game_Control.diceNo == 6)
            {
                Game_Control.throwNo = 1;
            }
            if (Game_Control.throwNo > 0)
            {
                // Clearing isThrow lets the CPU throw again. gameMode stays Mode.dice, so a human
                // can simply click again.
                cpuScript.isThrow = false;
                cpuScript.isSelect = false;
            }
            else
            {
                gameScript.ChangePlayer();
            }
        }
    }

    public bool CheckForMove()
    {
        int player = 0;
        GameObject[] pieces = null;
        switch (Game_Control.turn)
        {
            case 1:
                pieces = GameObject.FindGameObjectsWithTag("P1");
                player = 1;
                break;
            case 2:
                pieces = GameObject.FindGameObjectsWithTag("P2");
                player = 2;
                break;
            case 3:
                pieces = GameObject.FindGameObjectsWithTag("P3");
                player = 3;
                break;
            case 4:
                pieces = GameObject.FindGameObjectsWithTag("P4");
                player = 4;
                break;
        }

        // Returns true at the first piece whose CanIMove accepts drop for this player.
        foreach (GameObject piece in pieces)
        {
            bool canMove = piece.GetComponent<Token_Move>().CanIMove(drop, player);
            if (canMove)
            {
                return true;
            }
        }

        return false;
    }
}
