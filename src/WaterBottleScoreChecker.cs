using UnityEngine;

public class WaterBottleScoreChecker : MonoBehaviour
{
   

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    /// <summary>
    /// Any collision with this object ends the run, whatever it hits.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        GameScene.instance.Die();
    }

    void OnCollisionExit2D(Collision2D coll)
    {
        
    }
}
