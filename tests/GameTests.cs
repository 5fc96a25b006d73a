/*
 * Tests the level through the engine's frame call: each one walks the player with held keys onto
 * the level's objects, or onto extra ones placed beside them. It then checks the HUD text, hearts,
 * inventory, scene or what was printed. Engine state is static, so the constructor captures
 * Console output and restarts the level before every test, and tests run one at a time. Play
 * instead runs the host program on given input and returns its output.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)] // one engine, one scene at a time

// Each test starts in the example's level and plays it through the stand-in's frame call.
public class GameTests
{
    /// <summary>
    /// Takes everything written to Console, from Debug.Log and from the host's lines, so tests can
    /// look for the game-over message.
    /// </summary>
    readonly StringWriter log = new();

    public GameTests()
    {
        Console.SetOut(log);
        Restart();
    }

    /// <summary>
    /// Clearing first keeps an earlier test's objects out of the frame that loads the level; the
    /// load happens only when that frame ends, so the level's scripts get Start on the next frame.
    /// </summary>
    static void Restart()
    {
        Engine.objects.Clear();
        Scenes.Register();
        SceneManager.LoadScene("SampleScene");
        Hold(1);
    }

    static void Hold(int frames, params KeyCode[] keys)
    {
        // A new set each call: keys not passed are released, and a key passed again after a gap
        // counts as pressed anew for GetKeyDown.
        Input.Hold(keys);
        for (; frames > 0; frames--) Engine.Frame();
    }

    static float X => Scenes.player.transform.position.x;
    static string Hud => Scenes.hud.text;
    static int Hearts => Scenes.hearts.Count(h => h.enabled);
    static PlayerInventory Inventory => Scenes.player.GetComponent<PlayerInventory>();
    static GameObject Named(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    // A trigger of the script's type standing on the ground at x.
    static T Place<T>(float x, float height = 0.5f) where T : Component, new() =>
        Scenes.Make(typeof(T).Name, x, height / 2, 0.5f, height).AddComponent<T>();

    /// <summary>
    /// Links the block to the level's GameManager, whose hearts are the ones Hearts counts.
    /// </summary>
    static void Block(float x, int question, int answer)
    {
        var block = Place<AnswerBlock>(x);
        block.numpreg = question;
        block.respuesta = answer;
        block.gameManager = Named("GameManager").GetComponent<Logical>();
        block.dataTypeText = Scenes.hud;
    }

    string Play(string input)
    {
        log.GetStringBuilder().Clear();
        Console.SetIn(new StringReader(input));
        // Runs the host's top-level statements, which register the scenes and load MainMenu
        // themselves, reading the input set above.
        typeof(Scenes).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        return log.ToString();
    }

    [Fact]
    public void ExampleSessionFromTheMenuToTheFirstPickup()
    {
        // The play line also holds A for its one frame, since "play" contains an a; the level
        // loads at that frame's end, so lines[1] already shows it.
        var lines = Play("play\nd 40\n").Split(Environment.NewLine);
        Assert.Equal("MainMenu  [play] [quit]", lines[0]);
        Assert.StartsWith("SampleScene ", lines[1]);
        Assert.Contains("Running=True", lines[2]);
        Assert.EndsWith("hearts=3  \"Item recogido\"", lines[2]);
    }

    [Fact]
    public void MenuQuitEndsTheGame()
    {
        // The output must end with the quit message, so the play line after quit never runs.
        Assert.EndsWith("Juego cerrado" + Environment.NewLine, Play("quit\nplay\n"));
    }

    [Fact]
    public void PlayerRunsBothWaysAndJumpsOnlyFromTheGround()
    {
        var animator = Scenes.player.GetComponent<Animator>();
        Hold(11, KeyCode.D); // the first frame reads the key, ten steps move
        // 0.6 matches Speed 3 × step 0.02 × 10 steps.
        Assert.Equal(0.6f, X, 3);
        Assert.Equal(1, Scenes.player.transform.localScale.x);
        Assert.True(animator.GetBool("Running"));
        Hold(2, KeyCode.A);
        Assert.Equal(-1, Scenes.player.transform.localScale.x);
        Hold(1);
        Assert.False(animator.GetBool("Running"));
        // GetKeyDown is true only on the frame W goes from released to held.
        Hold(1, KeyCode.W);
        Hold(10);
        Assert.True(animator.GetBool("isJumping"));
        Hold(1, KeyCode.W); // in the air: no second jump, so it is down in time
        Hold(45);
        Assert.False(animator.GetBool("isJumping"));
        // 0.25 is the ground's top at 0 plus half the player's 0.5 box.
        Assert.Equal(0.25f, Scenes.player.transform.position.y, 3);
    }

    [Fact]
    public void CameraFollowsThePlayersXOnly()
    {
        Hold(30, KeyCode.D);
        Hold(10, KeyCode.W);
        var camera = Scenes.cam.transform.position;
        Assert.Equal(X, camera.x);
        Assert.Equal(1, camera.y);
        Assert.Equal(-10, camera.z);
    }

    [Fact]
    public void ItemGoesIntoTheInventoryOnceAndLeaves()
    {
        // A second Int item behind the start, met on the way back once Int is already held.
        var twin = Place<ItemPickup>(-1);
        twin.itemType = "Int";
        twin.dataTypeText = Scenes.hud;
        Hold(40, KeyCode.D);
        Assert.True(Inventory.HasItem("Int"));
        Assert.Equal("Item recogido", Hud);
        Assert.Null(Named("ItemInt"));
        Scenes.hud.text = "";
        Hold(60, KeyCode.A);
        Assert.Equal("", Hud);
        Assert.DoesNotContain(twin.gameObject, Engine.objects);
    }

    [Fact]
    public void PortalWithBothItemsTeleportsAndCloses()
    {
        // Walking right passes the items at 2 and 3 before the portal at 6; the destination is at
        // 9.
        Hold(95, KeyCode.D);
        Assert.Equal("Jugador teletransportado al destino.", Hud);
        Assert.InRange(X, 9, 10);
        Assert.False(Named("Portal").activeSelf);
    }

    [Fact]
    public void PortalStaysShutWithoutTheItemsAndWithoutADestination()
    {
        // A 2-high portal at -1 with no destination, reached first while the inventory is empty.
        var portal = Place<PortalLogic>(-1, 2);
        portal.requiredItem1 = "Int";
        portal.requiredItem2 = "String";
        portal.dataTypeText = Scenes.hud;
        Hold(10, KeyCode.A);
        Assert.Equal("No tienes los ítems necesarios para abrir el portal.", Hud);
        Assert.True(portal.gameObject.activeSelf);
        Hold(60, KeyCode.D); // picks up "Int" and "String"
        Hold(62, KeyCode.A);
        Assert.Equal("El destino de teletransporte no está asignado.", Hud);
        Assert.False(portal.gameObject.activeSelf);
        // With no destination the player stays near the portal at -1.
        Assert.InRange(X, -2, -0.5f);
    }

    [Fact]
    public void AnswersShowOrHideHeartsAndZeroHeartsEndTheGame()
    {
        int[] answers = { 2, 1, 2, 1, 1, 1 }; // question 1: right at full hearts, wrong, right, three wrong
        // Blocks at x -1 to -6, all for question 1, met in that order while walking left.
        for (int i = 0; i < answers.Length; i++) Block(-1 - i, 1, answers[i]);
        Hold(13, KeyCode.A);
        Assert.Equal(("¡Respuesta Correcta!", 3), (Hud, Hearts));
        Hold(17, KeyCode.A);
        Assert.Equal(("¡Respuesta Incorrecta!", 2), (Hud, Hearts));
        Hold(17, KeyCode.A);
        Assert.Equal(("¡Respuesta Correcta!", 3), (Hud, Hearts));
        Assert.DoesNotContain("¡Juego Terminado!", log.ToString());
        Hold(51, KeyCode.A);
        Assert.Contains("¡Juego Terminado!", log.ToString());
        Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GradingTableByQuestionAndAnswer()
    {
        string[] table = { "WRWRRW", "WRRRWW", "WWRWRR" }; // answers 1..6 of questions 1..3
        // 0, 4 and 7 fall outside the graded ranges and expect no text and three hearts.
        for (int question = 0; question <= 4; question++)
            for (int answer = 0; answer <= 7; answer++)
            {
                Restart();
                Block(-1, question, answer);
                Hold(13, KeyCode.A);
                bool graded = question is >= 1 and <= 3 && answer is >= 1 and <= 6;
                char grade = graded ? table[question - 1][answer - 1] : '-';
                Assert.Equal(grade == 'R' ? "¡Respuesta Correcta!" : grade == 'W' ? "¡Respuesta Incorrecta!" : "", Hud);
                Assert.Equal(grade == 'W' ? 2 : 3, Hearts);
            }
    }

    [Fact]
    public void DataTypeShowsItsMessageAndLeavesTheInventoryAlone()
    {
        // Past the two items to the CHAR pickup at x 4.
        Hold(75, KeyCode.D);
        Assert.Equal("Recolectaste un tipo de dato: CHAR", Hud);
        Assert.Null(Named("Dato"));
        Assert.False(Inventory.HasItem("CHAR"));
    }

    [Fact]
    public void PlayerLivesCountsBetweenZeroAndFull()
    {
        // Shares the level's hearts; the frame that follows lets Start run before the calls.
        var lives = Scenes.Make("Vidas", 0, 0).AddComponent<PlayerLives>();
        lives.hearts = Scenes.hearts;
        Hold(1);
        lives.GainLife();
        Assert.Equal(3, Hearts);
        lives.LoseLife();
        Assert.False(Scenes.hearts[2].enabled);
        lives.GainLife();
        Assert.Equal(3, Hearts);
        lives.LoseLife();
        lives.LoseLife();
        lives.LoseLife();
        Assert.Equal(0, Hearts);
        Assert.Contains("¡Juego Terminado!", log.ToString());
    }
}
