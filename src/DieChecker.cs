/*
 * Hides any MTEnemy that enters this trigger and ignores all other colliders.
 */
using UnityEngine;

public class DieChecker : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D coll) {
        if (coll.gameObject.GetComponent<MTEnemy>())
        {
            coll.gameObject.SetActive(false);
        }
    }
}
