// A small working replacement for the outside camera-follow script SmoothFollow, written from
// the game's callers: each LateUpdate the camera eases toward the point distance behind and
// height above its target and turns to face it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance = 10f;
    public float height = 5f;
    public float damping = 3f;

    void LateUpdate()
    {
        if (target == null)
            return;
        Vector3 wanted = target.position - target.TransformDirection(Vector3.forward) * distance + Vector3.up * height;
        transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
        transform.LookAt(target);
    }
}
