// A small working replacement for the outside waypoint mover hoMove, written from the game's
// callers: while enabled it walks its object through the waypoints in order and stops at the last.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public Transform[] waypoints = new Transform[0];
    public float speed = 5f;
    private int current;

    void Update()
    {
        if (current >= waypoints.Length)
            return;
        transform.position = Vector3.MoveTowards(transform.position, waypoints[current].position, speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, waypoints[current].position) < 0.001f)
            current++;
    }
}
