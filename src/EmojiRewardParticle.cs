/*
 * Flies a reward particle to m_objectTarget over m_travelTime, then adds m_coinValue coins through
 * GameScene and hides itself. The move can start at once, after a delay, or when the L key is
 * pressed.
 */
using UnityEngine;

public class EmojiRewardParticle : MonoBehaviour {
    public GameObject m_objectTarget;
    public float m_travelTime = 0.0f;
    public int m_coinValue = 1;
	// Use this for initialization
	void Start () {
        
	}

    public void MoveParticleDelayed(float p_time)
    {
        LeanTween.delayedCall(p_time, MoveParticle);
    }

    public void MoveParticle()
    {
        // The target position is read only once, when the tween starts, so a target that moves
        // afterwards is not followed.
        LeanTween.move(this.gameObject, m_objectTarget.transform.position, m_travelTime).setOnComplete(ParticleEnd);
    }

    public void ParticleEnd()
    {
        
        GameScene.instance.AddCoins(m_coinValue, true);
        this.gameObject.SetActive(false);
    }

	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.L))
        {
            MoveParticle();
        }
	}

    
}
