using UnityEngine;

/// <summary>
/// The runner's figure. It jumps only from the ground and falls back to the height it jumped from;
/// meeting the other figure blows it up and ends the game. Once past the other side it is
/// destroyed, and the left-to-right one starts the next round.
/// </summary>
public class CharacterController : MonoBehaviour
{
    // Picks the boom: red (do) or blue (xanh).
    public bool isDo;
    public float jumpSpeed = 9f;
    public float gravity = 40f;
    private bool isJumping;
    private float groundY;
    private float upSpeed;

    public void Jump()
    {
        if (isJumping)
        {
            return;
        }
        isJumping = true;
        groundY = transform.position.y;
        upSpeed = jumpSpeed;
        SoundsController.instance.jum.Play();
    }

    void FixedUpdate()
    {
        if (!isJumping)
        {
            return;
        }
        upSpeed -= gravity * Time.deltaTime;
        var pos = transform.position;
        pos.y += upSpeed * Time.deltaTime;
        if (pos.y <= groundY)
        {
            pos.y = groundY;
            isJumping = false;
        }
        transform.position = pos;
    }

    // Checked once a frame, after the moves: the old pair is gone by the end of this frame, before
    // the new pair's first physics step.
    void Update()
    {
        var move = GetComponent<MoveConst>();
        if (move.isMoveLeftToRight ? transform.position.x >= GameManager.instance.createPos2.position.x
            : transform.position.x <= GameManager.instance.createPos1.position.x)
        {
            Destroy(gameObject);
            if (move.isMoveLeftToRight)
            {
                GameManager.instance.GameNextRound();
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<CharacterController>() == null)
        {
            return;
        }
        GameManager.instance.CreateBoom(isDo, transform.position);
        GameManager.instance.GameOver();
        Destroy(gameObject);
    }
}
