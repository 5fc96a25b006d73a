/*
 * Builds the game's scenes into the engine's object list and keeps handles to the objects that the
 * host and tests read. Register maps three scene names to builders. LoadScene only marks a name,
 * and the builder runs at the end of the frame after the object list is cleared, so these fields
 * point at the scene built last. Level lays everything out along x on one ground box and gives
 * each script the same HUD text, and State turns the fields into one printed line.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The game's scenes, as the editor would have set them up, registered under the names the scripts load.
public static class Scenes
{
    /// <summary>
    /// Set by either menu scene and cleared by Level, so the host's play and quit lines do nothing
    /// inside the level.
    /// </summary>
    public static MainMenu menu;
    public static GameObject player, cam;
    public static Image[] hearts;
    public static TextMeshProUGUI hud;

    public static void Register()
    {
        SceneManager.AddToBuild("MainMenu", Menu);
        // GameOver is built the same way as MainMenu, so it has the same two buttons.
        SceneManager.AddToBuild("GameOver", Menu);
        SceneManager.AddToBuild("SampleScene", Level);
    }

    static void Menu() => menu = Make("Menu", 0, 0).AddComponent<MainMenu>();

    // x: 0 the player, 2 "Int", 3 "String", 4 "CHAR", 6 the portal to 9, then answer blocks every 2 from 11.
    static void Level()
    {
        menu = null;
        // Solid ground from x -20 to 60 with its top at y 0; landing puts the 0.5-high player at
        // -0.5 + (1 + 0.5) / 2 = 0.25, which is where it starts.
        Make("Suelo", 20, -0.5f, 80, 1, false);
        player = Make("Arcturus", 0, 0.25f, 0.5f, 0.5f, false);
        player.tag = "Player";
        var move = player.AddComponent<NewBehaviourScript>();
        move.Speed = 3;
        move.JumpForce = 250;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<PlayerInventory>();
        cam = Make("Main Camera", 0, 1);
        // Make always uses z 0, so the camera's depth of -10 is set here.
        cam.transform.position = new Vector3(0, 1, -10);
        cam.AddComponent<Camera>().Arcturus = player;
        hud = Make("Texto", 0, 0).AddComponent<TextMeshProUGUI>();
        hearts = new Image[3];
        for (int i = 0; i < 3; i++) hearts[i] = Make("Corazon" + i, 0, 0).AddComponent<Image>();
        var logic = Make("GameManager", 0, 0).AddComponent<Logical>();
        logic.hearts = hearts;
        foreach (var (type, x) in new[] { ("Int", 2f), ("String", 3f) })
        {
            var item = Make("Item" + type, x, 0.25f, 0.5f, 0.5f).AddComponent<ItemPickup>();
            item.itemType = type;
            item.dataTypeText = hud;
        }
        var data = Make("Dato", 4, 0.25f, 0.5f, 0.5f).AddComponent<colectar>();
        data.dataType = "CHAR";
        data.dataTypeText = hud;
        var portal = Make("Portal", 6, 1, 0.5f, 2).AddComponent<PortalLogic>();
        portal.requiredItem1 = "Int";
        portal.requiredItem2 = "String";
        portal.dataTypeText = hud;
        portal.teleportDestination = Make("Destino", 9, 0.25f).transform;
        int[,] answers = { { 1, 2 }, { 1, 1 }, { 2, 5 }, { 2, 3 }, { 3, 1 }, { 3, 6 } }; // question, answer
        for (int i = 0; i < answers.GetLength(0); i++)
        {
            var block = Make("Respuesta" + i, 11 + 2 * i, 0.25f, 0.5f, 0.5f).AddComponent<AnswerBlock>();
            block.numpreg = answers[i, 0];
            block.respuesta = answers[i, 1];
            block.gameManager = logic;
            block.dataTypeText = hud;
        }
    }

    // An object at (x, y), with a box collider of w by h where w is given.
    public static GameObject Make(string name, float x, float y, float w = 0, float h = 0, bool trigger = true)
    {
        var obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0);
        if (w > 0)
        {
            var box = obj.AddComponent<Collider2D>();
            box.size = new Vector2(w, h);
            box.isTrigger = trigger;
        }
        return obj;
    }

    // One line of what the screen shows.
    public static string State()
    {
        string scene = SceneManager.GetActiveScene().name;
        // Any other scene prints as a menu; the level line reads player, cam, hearts and hud,
        // which only Level sets.
        if (scene != "SampleScene") return scene + "  [play] [quit]";
        var p = player.transform.position;
        var animator = player.GetComponent<Animator>();
        return $"{scene}  x={p.x:0.00} y={p.y:0.00} {(player.transform.localScale.x < 0 ? "<-" : "->")}" +
            $"  Running={animator.GetBool("Running")} isJumping={animator.GetBool("isJumping")}" +
            $"  camera.x={cam.transform.position.x:0.00}  hearts={hearts.Count(h => h.enabled)}  \"{hud.text}\"";
    }
}
