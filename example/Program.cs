/*
 * Plays a scripted run and prints a line after each step: a menu click, running left, a jump, a
 * landing and 2.1 s past the finish line. Levels builds the scenes and wires up the player, and
 * Frames advances the frame loop. Each step continues from the state the previous one left behind,
 * so the order matters.
 */
using System.Reflection;
using static System.Console;
using UnityEngine;
using static UnityEngine.SceneManagement.SceneManager;
using static Levels;

BuildMenu().SendMessage("OnMouseDown");
WriteLine($"Click: {GetActiveScene().name}");
var (player, camera, platform, body) = BuildLevel1();
// Frame never clears Input.axes, so the left input stays set for every later frame of the run.
Input.axes["Horizontal"] = -1;
Frames(2);
WriteLine($"Run: velocity x {body.velocity.x}, scale x {player.localScale.x}");
Frames(1, "Jump");
WriteLine($"Jump: velocity y {body.velocity.y}, camera y {camera.position.y}");
body.velocity = new(0, -5);
// Nothing here moves bodies or detects contacts, so the landing is made by hand: a downward
// velocity plus a collision message to the platform, naming the player as the other object.
platform.SendMessage("OnCollisionEnter2D", new Collision2D(player.gameObject));
WriteLine($"Land: y {player.position.y}, velocity y {body.velocity.y}");
player.position = new(0, 7, 0);
// 105 frames at a Time.deltaTime of 0.02 give 2.1 s of game time, with the player above the finish
// line at y 6.
Frames(105);
WriteLine($"2.1 s later: {GetActiveScene().name}");

public static class Levels
{
    /// <summary>
    /// Sets the build order that LoadScene(string) indexes: Menu is 0, Level1 is 1 and Level2 is 2.
    /// It runs on first use of Levels, before any scene loads.
    /// </summary>
    static Levels() => scenesInBuild = ["Menu", "Level1", "Level2"];

    public static GameObject BuildMenu()
    {
        LoadScene("Menu");
        return new GameObject("Button", typeof(SceneTransition));
    }

    public static void Frames(int count, string pressed = "")
    {
        // The button is added once, before the loop, and Frame clears Input.pressed after each
        // frame, so it counts as pressed only in the first frame.
        Input.pressed.Add(pressed);
        for (int i = 0; i < count; i++)
        {
            MonoBehaviour.Frame();
        }
    }

    public static (Transform player, Transform camera, GameObject platform, Rigidbody2D body) BuildLevel1()
    {
        LoadScene("Level1");
        Transform camera = new GameObject("Camera", typeof(Camera), typeof(CameraController)) { tag = "MainCamera" }.transform;
        GameObject platform = new("Platform", typeof(Collider2D), typeof(PlatformController)) { layer = 6 };
        Transform player = new GameObject("Player", typeof(Rigidbody2D), typeof(PlayerMovement)) { tag = "Player" }.transform;
        Transform finishLine = new GameObject("Finish").transform;
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        (camera.position, player.position, finishLine.position) = (new(0, 3, -10), new(0, 0.5f, 0), new(0, 6, 0));
        (camera.GetComponent<CameraController>().player, camera.GetComponent<CameraController>().finishLine) = (player, finishLine);
        // groundCheck is the player's own transform, so a check centred there starts at y 0.5.
        // That is the platform's top edge (0 plus the 0.5 extent), where OverlapCircle measures
        // distance 0.
        foreach ((string field, object value) in new (string, object)[]
            { ("rb", body), ("groundCheck", player), ("groundLayer", new LayerMask(1 << 6)), ("finishLine", finishLine) })
        {
            typeof(PlayerMovement).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(player.GetComponent<PlayerMovement>(), value);
        }
        // Frame calls only FixedUpdate and Update, so Start is sent by hand, after the private
        // fields are set.
        player.gameObject.SendMessage("Start");
        return (player, camera, platform, body);
    }
}
