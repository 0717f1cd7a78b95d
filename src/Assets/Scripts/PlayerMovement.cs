/*
 * Moves a 2D character from Horizontal and Jump input. Update reads input and sets the jump
 * velocity, and FixedUpdate applies the horizontal speed to the rigidbody. A player that drops
 * below the bottom of the main camera's view is moved back to its start, and the camera moves with
 * it. Once the player is above the finish line, a coroutine loads the next scene in build order
 * after two seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{
    private float horizontal;
    private float speed = 8f;
    private float jumpingPower = 20f;
    private bool isFacingRight = true;
    private Vector3 startingPosition;
    /// <summary>
    /// While set, input and the horizontal velocity are skipped; CheckFalling sets it and clears it
    /// again in the same call through ResetToStartingPosition.
    /// </summary>
    private bool isFalling;

    [SerializeField] private Rigidbody2D rb;
    [SerializeField] private Transform groundCheck;
    [SerializeField] private LayerMask groundLayer;
    [SerializeField] private Transform finishLine;

    private void Start()
    {
        startingPosition = transform.position;
    }

    private void Update()
    {
        if (!isFalling)
        {
            horizontal = Input.GetAxisRaw("Horizontal");

            if (Input.GetButtonDown("Jump") && IsGrounded())
            {
                rb.velocity = new Vector2(rb.velocity.x, jumpingPower);
            }

            if (Input.GetButtonUp("Jump") && rb.velocity.y > 0f)
            {
                // Releasing Jump while still rising halves the upward speed, so a short tap gives
                // a lower jump; for example, 20 becomes 10.
                rb.velocity = new Vector2(rb.velocity.x, rb.velocity.y * 0.5f);
            }

            Flip();
        }

        CheckFalling();
        CheckFinishLine();
    }

    private void FixedUpdate()
    {
        if (!isFalling)
        {
            rb.velocity = new Vector2(horizontal * speed, rb.velocity.y);
        }
    }

    private bool IsGrounded()
    {
        // The player counts as grounded when any collider on groundLayer lies within 0.2 units of
        // groundCheck.
        return Physics2D.OverlapCircle(groundCheck.position, 0.2f, groundLayer);
    }

    private void Flip()
    {
        if (isFacingRight && horizontal < 0f || !isFacingRight && horizontal > 0f)
        {
            isFacingRight = !isFacingRight;
            Vector3 localScale = transform.localScale;
            localScale.x *= -1f;
            transform.localScale = localScale;
        }
    }

    private void CheckFalling()
    {
        if (transform.position.y < Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 0)).y)
        {
            isFalling = true;
            rb.velocity = Vector2.zero;
            ResetToStartingPosition();
        }
    }

    private void CheckFinishLine()
    {
        if (transform.position.y > finishLine.position.y)
        {
            StartCoroutine(DelayBeforeLoadingNextLevel());
        }
    }

    private IEnumerator DelayBeforeLoadingNextLevel()
    {
        yield return new WaitForSeconds(2f);
        LoadNextLevel();
    }

    private void ResetToStartingPosition()
    {
        transform.position = startingPosition;
        Camera.main.transform.position = new Vector3(startingPosition.x, startingPosition.y,
            Camera.main.transform.position.z);
        isFalling = false;
    }

    private void LoadNextLevel()
    {
        // Loads the scene whose build index comes right after the active scene's index.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
