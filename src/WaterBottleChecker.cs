/*
 * Applies the bottle's platform rule from a separate collider. A platform numbered above the
 * current level marks the shared bottle as landed, and any other platform kills.
 */
using UnityEngine;

public class WaterBottleChecker : MonoBehaviour
{
   

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.GetComponent<PlatformObject>())
        {
            if (coll.gameObject.GetComponent<PlatformObject>().currentNumber > GameScene.instance.GetLevel())
            {
                // Unlike the bottle's own handler, this sets state 2 without checking isFlipped or
                // halving velocity.
                WaterBottle.Instance.isFlipped = 2;
                Debug.Log("Flip 2 Checker");
            }
            else
            {
                GameScene.instance.Die();
                Debug.Log("Flip 0 CHecker");
            }
        }
    }

    void OnCollisionExit2D(Collision2D coll)
    {
    }
}
