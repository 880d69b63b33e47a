/*
 * Ball turns its circle collider on only while it is falling, so it passes up through objects and
 * lands on them on the way down. After Curve it gets a steady sideways push until Reset, and
 * hitting a "Die"-tagged object ends the run through GameScene.
 */
using UnityEngine;

public class Ball : MonoBehaviour {
    private bool m_isCurve = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Zero vertical speed counts as not falling, so a ball at rest or at the top of its arc
        // has its collider off.
        if (this.GetComponent<Rigidbody2D>().velocity.y < 0)
        {
            this.GetComponent<CircleCollider2D>().enabled = true;
        }
        else
        {
            this.GetComponent<CircleCollider2D>().enabled = false;
        }

        if (m_isCurve)
        {
            // The force is scaled by frame time, so the push per second stays about the same at
            // any frame rate.
            this.GetComponent<Rigidbody2D>().AddForce(new Vector3(600.0f * Time.deltaTime, 0.0f));
        }
	}

    public void Reset()
    {
        m_isCurve = false;
    }

    public void Curve()
    {
        m_isCurve = true;
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Die")
        {
            GameScene.instance.Die();
        }
    }
   
    
}
