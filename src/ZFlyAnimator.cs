/*
 * On each enable, fades the object's alpha to 1 over two seconds; the other serialized settings
 * and currentPosition are not read here.
 */
using UnityEngine;


public class ZFlyAnimator : MonoBehaviour
{

    public RectTransform canvasRect;
    public LeanTweenType tweenType = LeanTweenType.easeInOutCubic;
    public FLYANIMTYPE flyAnimType = FLYANIMTYPE.FLYFROMTOP;
    public float duration = 1f;
    public float moveValue = 2f;

    Vector3 currentPosition;

    void OnEnable()
    {
        LeanTween.alpha(gameObject, 1, 2f);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
