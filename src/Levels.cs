using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's four levels in their plainest working form: only the objects and inspector values
/// that the scripts find, read or toggle. Art and sound are blank named placeholders. The board is
/// an 11 by 11 grid of 5-unit cells: 40 track fields round a cross, each seat's home column of four
/// running from the middle of an arm end toward the centre, and four base fields in each corner.
/// </summary>
public static class Levels
{
    /// <summary>
    /// Fields 1 to 14 as grid cells: seat 1's start field and nine more track fields, then the home
    /// column of seat 4. Each further run of 14 fields is the same turned a quarter anticlockwise.
    /// </summary>
    static readonly int[,] quarter =
    {
        { 5, 1 }, { 4, 1 }, { 3, 1 }, { 2, 1 }, { 1, 1 }, { 1, 2 }, { 1, 3 }, { 1, 4 }, { 1, 5 }, { 0, 5 },
        { 0, 4 }, { 0, 3 }, { 0, 2 }, { 0, 1 },
    };

    /// <summary>Indexed by seat: start fields and the signs of the corners.</summary>
    static readonly int[] startField = { 0, 1, 43, 29, 15 };
    static readonly int[] cornerX = { 0, 1, 1, -1, -1 };
    static readonly int[] cornerZ = { 0, 1, -1, -1, 1 };

    const float Height = 7.3f;

    public static void Register()
    {
        Application.AddLevel(0, Splash);
        Application.AddLevel(1, Menu);
        Application.AddLevel(2, Setup);
        Application.AddLevel(3, Game);
    }

    static Texture2D Art(string name)
    {
        return new Texture2D(64, 64) { name = name };
    }

    static AudioClip Sound(string name)
    {
        return new AudioClip { name = name };
    }

    static GameObject Place(string name, float x, float y, float z)
    {
        GameObject place = new GameObject(name);
        place.transform.position = new Vector3(x, y, z);
        return place;
    }

    static void Splash()
    {
        new GameObject("splash").AddComponent<Delay_Screen>();
    }

    static void Menu()
    {
        Main_Menu menu = new GameObject("menu").AddComponent<Main_Menu>();
        menu.ludoSkin = new GUISkin();
        menu.title = Art("title");
    }

    static void Setup()
    {
        GameObject setupObj = new GameObject("setup");
        setupObj.AddComponent<AudioSource>();
        setup setupScript = setupObj.AddComponent<setup>();
        setupScript.ludoSkin = new GUISkin();
        setupScript.title = Art("title");
        setupScript.Select = Art("Select");
        setupScript.Select3 = Art("Select3");
        setupScript.Select4 = Art("Select4");
        setupScript.pstatus = new[] { Art("Off"), Art("Human"), Art("CPU") };
        setupScript.navSound = Sound("nav");
        setupScript.loading = new GameObject("loading");
        setupScript.loading.SetActive(false);
    }

    static void Game()
    {
        GameObject game = new GameObject("game");
        game.AddComponent<AudioSource>();
        Game_Control control = game.AddComponent<Game_Control>();
        control.players = new int[5];
        control.ludoSkin = new GUISkin();
        control.pieceSound = Sound("piece");
        control.diceSound = Sound("dice");
        control.winSound = Sound("win");
        control.particles = Effect("particles");
        GameObject spark = Effect("spark");
        control.p1o = Token(1, spark);
        control.p2o = Token(2, spark);
        control.p3o = Token(3, spark);
        control.p4o = Token(4, spark);
        control.pause = new GameObject("pause");
        control.allParticle = new GameObject("allParticle");
        control.Win_Dialog1 = Dialog("Win_Dialog1", control);
        control.lose_Dialog1 = Dialog("lose_Dialog1", control);

        GameObject dice = Place("dice", 0, Height, 0);
        dice.AddComponent<Moving_Dice>();
        control.OtherObject = new[] { dice };

        Cpu_Control cpu = new GameObject("CPU").AddComponent<Cpu_Control>();
        cpu.throwDelay = 1;
        cpu.selectDelay = 1;
        cpu.newPiece = 150;
        cpu.canEat = 80;
        cpu.inHouse = 60;
        cpu.roadValue = 2;

        // All four turn lights start on; the game leaves on the current player's alone.
        control.blinkimage = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            control.blinkimage[i] = new GameObject("blinkimage" + (i + 1));
        }

        Cam_Rotate winnerCamera = Place("maincamera", 0, 60, -60).AddComponent<Cam_Rotate>();
        winnerCamera.dist = 40;
        winnerCamera.transArray = new Transform[5];
        for (int seat = 1; seat <= 4; seat++)
        {
            winnerCamera.transArray[seat] = Place("corner" + seat, 27 * cornerX[seat], 0, 27 * cornerZ[seat]).transform;
        }
        control.maincamera = winnerCamera.gameObject;

        for (int n = 1; n <= 56; n++)
        {
            int q = (n - 1) / 14;
            float x = quarter[(n - 1) % 14, 0];
            float z = quarter[(n - 1) % 14, 1];
            for (; q > 0; q--)
            {
                (x, z) = (-z, x);
            }
            Place("field" + n, 5 * x, Height, 5 * z).tag = n.ToString();
        }
        control.p1base = Bases(1);
        control.p2base = Bases(2);
        control.p3base = Bases(3);
        control.p4base = Bases(4);

        GameObject boardCamera = new GameObject("boardcamera");
        boardCamera.transform.localEulerAngles = new Vector3(350, 225, 0);
        boardCamera.AddComponent<Camera_center>().angles = new[] { 0, 225, 315, 45, 135 };
        new GameObject("highlight").AddComponent<selection>();
        new GameObject("mouse").AddComponent<Mouse>().crosshairTexture = Art("crosshair");
    }

    static GameObject Effect(string name)
    {
        GameObject effect = EngineLoop.Prefab(name);
        effect.AddComponent<Particles>();
        return effect;
    }

    /// <summary>The token prefab of a seat: its start field, and the home column just before it.</summary>
    static GameObject Token(int seat, GameObject spark)
    {
        GameObject token = EngineLoop.Prefab("p" + seat + "o");
        token.tag = "P" + seat;
        Token_Move move = token.AddComponent<Token_Move>();
        move.sField = startField[seat];
        move.fieldLimit = seat == 1 ? 56 : startField[seat] - 1;
        move.homeFields = Enumerable.Range(move.fieldLimit - 3, 4).ToArray();
        move.skipFields = Enumerable.Range(1, 56).Where(n => (n - 1) % 14 >= 10 && !move.homeFields.Contains(n)).ToArray();
        move.roadLimit = 30;
        move.roadEnd = 43;
        move.moveCurve = AnimationCurve.Linear(0, 0, 1, 1);
        move.particle = spark;
        move.particle_second = spark;
        return token;
    }

    /// <summary>The four base fields in a seat's corner; their names, read from index 1.</summary>
    static string[] Bases(int seat)
    {
        string[] names = new string[5];
        for (int i = 1; i <= 4; i++)
        {
            names[i] = "p" + seat + "base" + i;
            Place(names[i], 5 * cornerX[seat] * (4 + (i - 1) % 2), Height, 5 * cornerZ[seat] * (4 + (i - 1) / 2));
        }
        return names;
    }

    /// <summary>An end-of-game dialog with its Restart and Menu buttons.</summary>
    static GameObject Dialog(string name, Game_Control control)
    {
        GameObject dialog = new GameObject(name);
        Button restart = new GameObject("Restart").AddComponent<Button>();
        restart.transform.parent = dialog.transform;
        restart.onClick.AddListener(control.RestartButton);
        Button menu = new GameObject("Menu").AddComponent<Button>();
        menu.transform.parent = dialog.transform;
        menu.onClick.AddListener(control.MainMenu);
        return dialog;
    }
}
