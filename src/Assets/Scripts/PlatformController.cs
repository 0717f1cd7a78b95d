/*
 * Places a player that collides with this platform on the platform's top. A player still moving up
 * lands slightly higher, while a player that is falling or at rest also has its velocity zeroed.
 */
using UnityEngine;

public class PlatformController : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            Rigidbody2D playerRigidbody = collision.gameObject.GetComponent<Rigidbody2D>();
            if (playerRigidbody.velocity.y > 0)
            {
                // extents.y is half the collider's height, so the player lands at the platform's y
                // plus half its height; the extra 0.1 lifts a rising player clear.
                float platformTopY = GetComponent<Collider2D>().bounds.extents.y + 0.1f;
                Vector2 newPlayerPosition = new Vector2(collision.transform.position.x, transform.position.y + platformTopY);
                collision.transform.position = newPlayerPosition;
            }
            else
            {
                playerRigidbody.velocity = Vector2.zero;
                float platformTopY = GetComponent<Collider2D>().bounds.extents.y;
                Vector2 newPlayerPosition = new Vector2(collision.transform.position.x, transform.position.y + platformTopY);
                collision.transform.position = newPlayerPosition;
            }
        }
    }
}
