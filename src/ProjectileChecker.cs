using UnityEngine;

public class ProjectileChecker : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (GameScene.instance.m_eState == GAME_STATE.RESULTS)
            return;
        
        if (coll.gameObject.tag == "Die")
        {
            GameScene.instance.Die();
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<Rigidbody2D>().isKinematic = true;
        }
        else if (coll.gameObject.tag == "Enemy")
        {
        }
    }
}
