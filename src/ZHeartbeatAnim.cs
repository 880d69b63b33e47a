/*
 * Loops a heartbeat pulse with LeanTween. It scales up to scaleUp, then back to defaultScale, each
 * over timeScale seconds. It then waits timeHeartbeat seconds and repeats.
 */
using UnityEngine;

public class ZHeartbeatAnim : MonoBehaviour
{
    public float scaleUp = 1.3f;
    public float defaultScale = 1.0f;
    
    public float timeScale = 0.2f;
    public float timeHeartbeat = 2f;

    // Use this for initialization
    void Start()
    {
        transform.localScale = new Vector3(defaultScale, defaultScale, defaultScale);
        Heartbeat();
    }
    // Update is called once per frame
    void Update()
    {
    }

    private void Heartbeat()
    {
        // Disabling the component ends the loop at the next step, because Heartbeat and
        // HeartbeatDown check enabled before they start a tween.
        if (!GetComponent<ZHeartbeatAnim>().enabled)
            return;
        
        LeanTween.scale(gameObject, new Vector3(scaleUp, scaleUp, scaleUp), timeScale).setOnComplete(HeartbeatDown);
    }

    private void HeartbeatDown()
    {
        if (!GetComponent<ZHeartbeatAnim>().enabled)
            return;
        
        LeanTween.scale(gameObject, new Vector3(defaultScale, defaultScale, defaultScale), timeScale).setOnComplete(Wait);
    }

    private void Wait()
    {
        LeanTween.delayedCall(timeHeartbeat, Heartbeat);
    }
}
