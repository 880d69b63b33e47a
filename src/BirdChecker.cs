/*
 * Catches birds through both solid collisions and trigger overlaps. A bird that is alive is reset
 * and hidden, and it ends the run through GameScene.Die, while a bird whose m_isAlive is false is
 * ignored.
 */
using UnityEngine;

public class BirdChecker : MonoBehaviour {

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.GetComponent<Bird>())
        {
            // Birds that are not alive pass through with no effect and do not call Die.
            if (!coll.gameObject.GetComponent<Bird>().m_isAlive)
            {
                return;
            }
            coll.gameObject.GetComponent<Bird>().Reset();
            coll.gameObject.SetActive(false);
            GameScene.instance.Die();
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.GetComponent<Bird>())
        {
            if (!coll.gameObject.GetComponent<Bird>().m_isAlive)
            {
                return;
            }
            coll.gameObject.GetComponent<Bird>().Reset();
            coll.gameObject.SetActive(false);
            GameScene.instance.Die();
        }
    }
}
