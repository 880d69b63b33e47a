/*
 * Reports a headshot at this object's position when an Arrow-tagged collider enters the trigger.
 */
using UnityEngine;

public class HeadshotChecker : MonoBehaviour {
    private void OnTriggerEnter2D(Collider2D coll) {
        if (coll.gameObject.tag == "Arrow")
        {
            GameScene.instance.HitHeadshot(transform.position);
        }

        Debug.LogError("Trigger Enter");
    }
}
