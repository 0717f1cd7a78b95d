/*
 * Scrolls this camera upward at cameraSpeed units per second, starting only after the first Jump
 * press, and keeps the player's x inside the main camera's visible width each frame. When the
 * player rises above the finish line, the component disables itself, which stops all of this.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public Transform player;
    public Transform finishLine;
    public float cameraSpeed = 5f;
    public float gameOverHeight = -5f;
    public float leftBoundary = -5f;
    public float rightBoundary = 5f;

    /// <summary>
    /// Set on the first Jump press and never reset, so scrolling, finish checks and clamping begin
    /// only after that press.
    /// </summary>
    private bool hasPlayerJumped;

    private void Update()
    {
        if (!hasPlayerJumped && Input.GetButtonDown("Jump"))
        {
            hasPlayerJumped = true;
        }

        if (hasPlayerJumped)
        {
            MoveCameraVertically();
            CheckFinishLine();
            CheckHorizontalBoundaries();
        }
    }

    private void MoveCameraVertically()
    {
        transform.Translate(Vector3.up * cameraSpeed * Time.deltaTime);
    }

    private void CheckFinishLine()
    {
        if (player.position.y > finishLine.position.y)
        {
            Debug.Log("Stage Complete");
            enabled = false;
            CheckHorizontalBoundaries();
        }
    }

    private void CheckHorizontalBoundaries()
    {
        float playerX = player.position.x;
        // Viewport x values 0 and 1 are the main camera's left and right edges in world units, so
        // the clamp follows the camera as it moves.
        float leftBoundaryX = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 0)).x;
        float rightBoundaryX = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 0)).x;

        playerX = Mathf.Clamp(playerX, leftBoundaryX, rightBoundaryX);

        player.position = new Vector3(playerX, player.position.y, player.position.z);
    }
}
