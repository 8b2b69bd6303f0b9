/*
 * Jitters the transform randomly around the local position captured in OnEnable while
 * shakeDuration stays positive, then snaps it back there.
 */
using UnityEngine;
public class CameraShake : MonoBehaviour
{
    public float shakeDuration;
    Vector3 originalPos;
    public Transform camTransform;

    // Amplitude of the shake. A larger value shakes the camera harder.
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;

    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable()
    {
        originalPos = camTransform.localPosition;
    }

    void Update()
    {
        if (shakeDuration > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            // decreaseFactor scales the countdown: at 2, a shakeDuration of 1 ends after about 0.5
            // s.
            shakeDuration -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shakeDuration = 0f;
            camTransform.localPosition = originalPos;
        }
    }
}
