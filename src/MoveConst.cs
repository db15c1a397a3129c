/*
 * Moves the object along x on every physics step by the shared static speed. The speed is negated
 * for left-to-right movers, and movement happens only while the matching global or local active
 * flag allows it.
 */
using UnityEngine;

public class MoveConst : MonoBehaviour
{
    public enum ActiveTypes { global, local }
    public bool moveFixedUpdate;
    public ActiveTypes activeType;
    public static bool activeGlobal = true;
    public bool activeLocal = true;
    public bool isMoveLeftToRight;

    public static float basespeed = -0.19f;
    public static float speed = -0.19f;

    private Vector3 velocity = new Vector3(-0.05f, 0, 0);
    private float Delta = 1;
    // Use this for initialization
    void Start()
    {
        // Sets the game-wide fixed timestep each time an instance starts, which makes Delta
        // 0.02/0.005 = 4. Example: speed -0.19 gives -0.0475 per step; at 200 steps a second that
        // is -9.5 units per second.
        Time.fixedDeltaTime = 0.005f; 
        Delta = 0.02f / Time.fixedDeltaTime;
        if(!isMoveLeftToRight)
        {
            velocity = new Vector3(speed/Delta,0,0);
        }
        else
        {
            velocity = new Vector3(-speed / Delta, 0, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    void FixedUpdate()
    {
        // Velocity is recomputed every step, so a speed change from GameManager also applies to
        // characters already moving.
        if(!isMoveLeftToRight)
        {
            velocity = new Vector3(speed / Delta, 0, 0);
        }
        else
        {
            velocity = new Vector3(-speed / Delta, 0, 0);
        }

        // && binds tighter than ||, so each type is paired only with its own flag.
        if (activeType == ActiveTypes.global && activeGlobal ||
            activeType == ActiveTypes.local && activeLocal)
        {

            transform.localPosition += velocity;
        }
    }
}
