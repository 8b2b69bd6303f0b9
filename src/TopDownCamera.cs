/*
 * Follows target across x and z while keeping the camera's own height, easing toward it with
 * SmoothDamp over roughly smoothTime seconds.
 */
using UnityEngine;

public class TopDownCamera : MonoBehaviour
{
    public Transform target;
    public float smoothTime = 0.3f;
    /// <summary>
    /// SmoothDamp reads and updates this speed on every call.
    /// </summary>
    private Vector3 velocity = Vector3.zero;

    void FixedUpdate()
    {
        Vector3 targetPosition = target.position;
        targetPosition.y = transform.position.y;
        transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, smoothTime);
    }
}
