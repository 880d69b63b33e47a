/*
 * Rocks the object forever between 30 and -30 degrees on Z, with each eased one-second tween
 * starting the other when it completes.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    private void Start ()
	{
		RotateTo ();
	}

	void RotateTo ()
    {
        LeanTween.rotateZ(gameObject, 30f, 1f).setOnComplete(RotateFrom).setEase(LeanTweenType.easeInOutCubic);
    }

    void RotateFrom()
    {
        LeanTween.rotateZ(gameObject, -30f, 1f).setOnComplete(RotateTo).setEase(LeanTweenType.easeInOutCubic);
    }
}
