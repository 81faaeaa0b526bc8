// Does Unity's part: builds SampleScene, then plays it from commands, printing what a player sees.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// Registering the builder lets LoadScene clear every object and call it again whenever SampleScene
// is loaded.
SceneManager.scenes["SampleScene"] = BuildSampleScene;
SceneManager.LoadScene("SampleScene");
for (string line; (line = System.Console.ReadLine()) != null;)
{
    // Only the first word picks the command; the rest matters only for a touch ending in " side".
    var command = line.Split(' ')[0];
    if (command is "floor" or "nailfloor" or "top" or "deadline")
    {
        // The touched object is the first one in play with that tag, or null if none is in play.
        var touched = Engine.all.FirstOrDefault(g => g.activeInHierarchy && g.tag == command);
        // A trailing " side" gives a sideways normal (1,0); otherwise the normal points up (0,1).
        var contact = new ContactPoint2D(line.EndsWith(" side") ? new Vector2(1, 0) : new Vector2(0, 1));
        GameObject.Find("Player").SendMessage("OnCollisionEnter2D", new Collision2D(touched, new[] { contact }));
        // A zero-second frame runs Update with deltaTime 0 and removes destroyed objects, so the
        // touch settles without time passing.
        Engine.Step(0);
    }
    else if (command == "replay") GameObject.Find("GameOver")?.GetComponent<Replay>().GameReplay();
    else
    {
        // Any other word holds no key, so the frames below only let time pass.
        Input.held = command == "a" ? KeyCode.A : command == "d" ? KeyCode.D : null;
        // Ten frames of 0.1 seconds make one second of play, scaled by Time.timeScale.
        for (int i = 0; i < 10; i++) Engine.Step(0.1f);
        Input.held = null;
    }
    var player = GameObject.Find("Player");
    var hearts = GameObject.Find("HpBar").transform;
    var floors = Engine.all.Where(g => g.activeInHierarchy && g.GetComponent<Floor>() != null).ToList();
    // Find skips objects under the inactive Prefabs holder, so this stays null until a GameOver
    // object outside it is in play.
    var gameOver = GameObject.Find("GameOver")?.GetComponent<Text>();
    System.Console.WriteLine($"x={player.transform.position.x:0.00} facing={(player.GetComponent<SpriteRenderer>().flipX ? "left" : "right")}"
        + $" score={GameObject.Find("FloorNum").GetComponent<Text>().text}"
        + $" hearts={Enumerable.Range(0, hearts.childCount).Count(i => hearts.GetChild(i).gameObject.activeSelf)}"
        + $" floors={floors.Count} off={floors.Count(f => !f.GetComponent<BoxCollider2D>().enabled)}"
        + (gameOver == null ? "" : $" gameover={gameOver.text}"));
}

static void BuildSampleScene()
{
    // Prefabs stay under an inactive holder, out of play.
    var prefabs = new GameObject("Prefabs").transform;
    prefabs.gameObject.SetActive(false);
    var floorNum = new GameObject("FloorNum").AddComponent<Text>();
    floorNum.text = "0";
    var hpBar = new GameObject("HpBar");
    for (int i = 0; i < 10; i++) new GameObject("Heart").transform.parent = hpBar.transform;
    var floorManager = new GameObject("FloorManager").AddComponent<FloorManager>();
    // Each prefab's name and tag are the same word, matching the touch commands.
    floorManager.floorPrefabs = new[] { "floor", "nailfloor" }.Select(tag => new GameObject(tag) { tag = tag }).ToArray();
    foreach (var floor in floorManager.floorPrefabs)
    {
        floor.transform.parent = prefabs;
        floor.AddComponent<Floor>();
        floor.AddComponent<BoxCollider2D>();
        floor.AddComponent<AudioSource>();
    }
    for (int i = 0; i < 4; i++)
        Object.Instantiate(floorManager.floorPrefabs[i % 2], floorManager.transform).transform.position = new Vector3(i - 2, 2 * i - 4, 0);
    // Top and Deadline carry only tags, as targets for the "top" and "deadline" commands.
    new GameObject("Top") { tag = "top" };
    new GameObject("Deadline") { tag = "deadline" };
    var gameOver = new GameObject("GameOver");
    gameOver.transform.parent = prefabs;
    gameOver.AddComponent<Text>();
    gameOver.AddComponent<GetScore>();
    gameOver.AddComponent<Replay>();
    var player = new GameObject("Player");
    player.AddComponent<SpriteRenderer>();
    player.AddComponent<AudioSource>();
    // Start runs at the first SendMessage, so these fields are set before it.
    var script = player.AddComponent<Player>();
    (script.HpBar, script.GameOvercanvas, script.scoreText) = (hpBar, gameOver, floorNum);
}
