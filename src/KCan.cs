/*
 * Decides how a kicked can's flight ends. KChicken.Kick pushes the can and then calls OnKick,
 * which clears the counters and sets the game state to KICKED. While that state holds, Update
 * waits for the can to stop rising and spinning and to lie near a right angle, then scores or
 * reports death. The two counters are changed from outside through the static instance by the
 * KDieChecker and KScoreChecker trigger zones.
 */
using UnityEngine;

public class KCan : MonoBehaviour {
    public static KCan instance;
    /// <summary>
    /// Number of colliders currently inside KDieChecker zones; enter adds one and exit takes one
    /// away.
    /// </summary>
    public int dieCount;
    public int scoreCount;
    /// <summary>
    /// Stays true until the can first falls faster than 0.1, so the resting check cannot pass at
    /// the moment of launch.
    /// </summary>
    bool isGoingUp = true;
    public AudioClip m_audioHit;

    public SFXHandler m_sfxCan;

    void Awake()
    {
        instance = this;
    }

	// Update is called once per frame
	void Update () {
        if (GameScene.instance.m_ekState == KGAME_STATE.KICKED)
        {
            if (this.gameObject.GetComponent<Rigidbody2D>().angularVelocity <= 0.0f)
            {
                if (this.gameObject.GetComponent<Rigidbody2D>().velocity.x <= 1.0f)
                {
                    if (this.gameObject.GetComponent<Rigidbody2D>().velocity.y <= 1.0f && isGoingUp == false)
                    {
                        // Orientation within 5 degrees of 0, 90, 180 or 270 (for example, z = 358
                        // passes and z = 10 fails), or a body that is fully at rest.
                        if ((this.gameObject.transform.localEulerAngles.z > 355.0f || this.gameObject.transform.localEulerAngles.z < 5.0f) ||
                            (this.gameObject.transform.localEulerAngles.z > 175.0f && this.gameObject.transform.localEulerAngles.z < 185.0f) ||
                            (this.gameObject.transform.localEulerAngles.z > 85.0f && this.gameObject.transform.localEulerAngles.z < 95.0f) ||
                            (this.gameObject.transform.localEulerAngles.z > 265.0f && this.gameObject.transform.localEulerAngles.z < 275.0f) ||
                            (this.GetComponent<Rigidbody2D>().velocity == Vector2.zero && this.GetComponent<Rigidbody2D>().angularVelocity == 0.0f))
                        {
                            // Scores only when the can is in no die zone and in at least one score
                            // zone; every other resting case ends in Die.
                            if (dieCount <= 0 && scoreCount > 0)
                            {
                                GameScene.instance.Score(1);
                                GameScene.instance.m_ekState = KGAME_STATE.IDLE;
                            }
                            else
                            {
                                GameScene.instance.Die();
                            }
                        }
                    }
                }
            }
        }

        if (this.gameObject.GetComponent<Rigidbody2D>().velocity.y < -0.1f)
        {
            isGoingUp = false;
        } 

	}

    /// <summary>
    /// Reset must run before the state change so that isGoingUp is true again when Update next
    /// checks it.
    /// </summary>
    public void OnKick()
    {
        this.Reset();
        GameScene.instance.m_ekState = KGAME_STATE.KICKED;
    }

    public void Reset()
    {
        this.isGoingUp = true;
        this.dieCount = 0;
        this.scoreCount = 0;
        this.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
    }

    void OnCollisionEnter2D(Collision2D coll) 
    {
        m_sfxCan.PlaySFXRandomPitch();

        if (coll.gameObject.tag == "Die") {
            GameScene.instance.Die();
            this.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
        }
    }
}
