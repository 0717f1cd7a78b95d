/*
 * Checks the player, camera, platform and scene changes of Level1, one case per test. xUnit makes
 * a new instance for each test, so the constructor rebuilds Level1 every time. Each test then
 * drives frames or sends messages and asserts on the results.
 */
using UnityEngine;
using static UnityEngine.SceneManagement.SceneManager;
using Xunit;
using static Levels;

public class GameTests
{
    private readonly Transform player, camera;
    private readonly GameObject platform;
    private readonly Rigidbody2D body;

    public GameTests() => (player, camera, platform, body) = BuildLevel1();

    [Fact]
    public void Menu()
    {
        BuildMenu().SendMessage("OnMouseDown");
        Assert.Equal("Level1", GetActiveScene().name);
    }

    [Fact]
    public void Run()
    {
        Input.axes["Horizontal"] = -1;
        Frames(2);
        Assert.Equal((-8, -1), (body.velocity.x, player.localScale.x));
    }

    [Fact]
    public void Jump()
    {
        Frames(1, "Jump");
        Input.released.Add("Jump");
        Frames(1);
        // At y 3 the player is 2.5 above the platform's top edge, and a press there is still
        // expected to give jump velocity 10.
        player.position = new(0, 3, 0);
        Frames(1, "Jump");
        Assert.Equal(10, body.velocity.y);
    }

    [Fact]
    public void Fall()
    {
        player.position = new(1, -9, 0);
        Frames(1);
        Assert.Equal((new Vector3(0, 0.5f, 0), new Vector3(0, 0.5f, -10)), (player.position, camera.position));
    }

    [Fact]
    public void Finish()
    {
        Frames(1, "Jump");
        player.position = new(0, 7, 0);
        // 95 frames are 1.9 s and 10 more make 2.1 s, so the level is expected to change between
        // the two reads.
        Frames(95);
        int before = GetActiveScene().buildIndex;
        Frames(10);
        Assert.Equal((1, 2, false), (before, GetActiveScene().buildIndex, camera.GetComponent<CameraController>().enabled));
    }

    [Fact]
    public void Scroll()
    {
        Frames(1);
        player.position = new(9, 0.5f, 0);
        Frames(1, "Jump");
        // Expects one frame's climb of 5 × 0.02 = 0.1 above y 3. It also expects x 5, the right
        // edge ViewportToWorldPoint gives for viewport x 1: 0 + (2·1 − 1)·5.
        Assert.Equal((3 + 5 * Time.deltaTime, 5), (camera.position.y, player.position.x));
    }

    [Fact]
    public void Platforms()
    {
        (player.position, body.velocity) = (new(1, 0.3f, 0), new(0, -5));
        platform.SendMessage("OnCollisionEnter2D", new Collision2D(player.gameObject));
        // 0.5 is the platform's top edge: y 0 plus the 0.5 extent of Collider2D.bounds.
        Assert.Equal((0.5f, 0), (player.position.y, body.velocity.y));
    }
}
