/*
 * Shakes the camera. DoShake records the rest pose and sets intensity to 0.1. Each Update then
 * jitters position and rotation randomly by the current intensity and lowers it by 0.01, and the
 * pose is restored once the intensity reaches zero.
 */
using UnityEngine;

public class ZCameraMgr : MonoBehaviour
{
    public static ZCameraMgr instance;
    public bool Shaking;
    float ShakeDecay;
    float ShakeIntensity;
    Vector3 OriginalPos;
    Quaternion OriginalRot;

    // Use this for initialization
    void Start()
    {
        instance = this;
        Shaking = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (ShakeIntensity > 0)
        {
            transform.position = OriginalPos + Random.insideUnitSphere * ShakeIntensity;
            // The jitter perturbs the raw quaternion components by up to 0.2 × intensity and does
            // not normalize the result.
            transform.rotation = new Quaternion(
            OriginalRot.x + Random.Range(-ShakeIntensity, ShakeIntensity) * .2f,
            OriginalRot.y + Random.Range(-ShakeIntensity, ShakeIntensity) * .2f,
            OriginalRot.z + Random.Range(-ShakeIntensity, ShakeIntensity) * .2f,
            OriginalRot.w + Random.Range(-ShakeIntensity, ShakeIntensity) * .2f);
            // For example, an intensity of 0.1 losing 0.01 per frame gives roughly ten frames of
            // shake.
            ShakeIntensity -= ShakeDecay;
        }
        else if (Shaking)
        {
            Shaking = false;
            transform.position = OriginalPos;
            // Rotation resets to identity rather than OriginalRot, so a camera that started
            // rotated ends unrotated.
            transform.rotation = Quaternion.identity;
        }
    }

    public void DoShake()
    {
        // Mid-shake, the pose saved before the shake stays the origin.
        if (!Shaking)
        {
            OriginalPos = transform.position;
            OriginalRot = transform.rotation;
        }

        ShakeIntensity = 0.1f;
        ShakeDecay = 0.01f;
        Shaking = true;
    }
}
