/*
 * Counts colliders inside this trigger on KCan.instance.scoreCount, whatever their tag, for KCan's
 * resting check.
 */
using UnityEngine;

public class KScoreChecker : MonoBehaviour {

	void Start () {
		
	}
	
	
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        KCan.instance.scoreCount++;
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        KCan.instance.scoreCount--;
    }
}
