// The host's part of the engine: loads the game's scenes, feeds the keys typed on standard input to
// the stand-in engine in stubs/ and prints what the screen shows after each line.
// A line is `play` or `quit` (the menu's buttons), or the keys held (a, d, w, or - for none) and a
// number of frames, 1 if none: `d 40`, `dw`, `- 10`.
using UnityEngine;
using UnityEngine.SceneManagement;

bool quit = false;
Application.quitting += () => quit = true;
Scenes.Register();
SceneManager.LoadScene("MainMenu");
Engine.Frame();
Console.WriteLine(Scenes.State());
for (string line; (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    if (words[0] == "play") Scenes.menu?.PlayGame();
    else if (words[0] == "quit") Scenes.menu?.QuitGame();
    if (quit) break;
    Input.Hold(words[0].Where("adw".Contains).Select(key => Enum.Parse<KeyCode>(key.ToString(), true)).ToArray());
    for (int n = int.TryParse(words.ElementAtOrDefault(1), out int frames) ? frames : 1; n > 0; n--) Engine.Frame();
    Console.WriteLine(Scenes.State());
}
