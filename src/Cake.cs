using UnityEngine;

public class Cake : MonoBehaviour {
    public GameObject m_objectCakeAsset;
    public TextMesh m_textNumber;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter2D(Collision2D coll)
    {
        // The first collision freezes the cake; any later collisions return here.
        if (this.GetComponent<Rigidbody2D>().isKinematic)
        {
            return;
        }

        this.GetComponent<Rigidbody2D>().isKinematic = true;
    }
}
