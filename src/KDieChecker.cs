/*
 * Counts colliders inside this trigger on KCan.instance.dieCount, whatever their tag.
 */
using UnityEngine;

public class KDieChecker : MonoBehaviour {

	void Start () {
		
	}
	
	
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        KCan.instance.dieCount++;
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        KCan.instance.dieCount--;
    }
}
