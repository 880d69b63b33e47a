/*
 * Blinks an object. UI images switch alpha between full and zero every duration seconds through a
 * chain of delayed calls, while other objects get a ping-pong alpha tween to alphavalue. Pressing
 * A disables the component and cancels its tweens.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZBlinker: MonoBehaviour
{
    public float duration = 1f;
    public float alphavalue;

    public bool m_isUnityUI;

    public bool m_isEnable;

    void Start()
    {
        // The first UI step waits one duration before showing the image.
        if (m_isUnityUI)
            LeanTween.delayedCall(duration, showAlphaVisible);
        else
            Alpha();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            GetComponent<ZBlinker>().enabled = false;
            LeanTween.cancel(gameObject);
        }
    }

    void Alpha()
    {
        LeanTween.alpha(gameObject, alphavalue, duration).setLoopPingPong();
    }
    void showAlphaVisible()
    {
        // Each step schedules the next, so once the component is disabled the chain ends here.
        if (GetComponent<ZBlinker>().enabled == false)
            return;
        Color temp = GetComponent<Image>().color;
        GetComponent<Image>().color = new Color(temp.r,temp.g,temp.b,255);
        LeanTween.delayedCall(duration,showAlphaInvisible);
    }

    void showAlphaInvisible()
    {
        if (GetComponent<ZBlinker>().enabled == false)
            return;
        Color temp = GetComponent<Image>().color;
        GetComponent<Image>().color = new Color(temp.r, temp.g, temp.b, 0);
        LeanTween.delayedCall(duration, showAlphaVisible);
    }
}
