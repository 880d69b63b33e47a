/*
 * Drives the flipping bottle. Flip hands the bottle to physics, and collisions with platforms or
 * Die-tagged objects decide death or a possible landing. Update scores the landing once the bottle
 * is nearly upright and spinning slowly enough for the current level or mode. Land scores through
 * Score, whose Reset makes the body kinematic again, then stops motion and tweens the rotation
 * back to zero. Instance holds the last bottle to run Awake and is read by other scripts.
 */
using UnityEngine;

public class WaterBottle : MonoBehaviour
{
    public static WaterBottle Instance;
    public int isFlipped = 0; // 0 not flipped , 1 flipping, 2 flipped
    public int isGrounded = 0; // 1 ground, 2 ground done

    public int isScoreGrounded = 0;

    public AudioClip m_audioHit;

    private void Awake()
    {
        Instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        // The thresholds tighten with the level. Mode 7 needs spin under 5 and tilt within 10°.
        // Otherwise tilt must be within 20°, with spin under 5 above level 40, under 10 for levels
        // 8–40, and under 60 up to level 7. For example, level 5 with spin 30 and z 345 lands.
        if(isFlipped == 2)
        {
            if (GameScene.instance.GetMode() == 7)
            {
                if (GetComponent<Rigidbody2D>().angularVelocity < 5 && GetComponent<Rigidbody2D>().angularVelocity > -5)
                {
                    if (transform.localEulerAngles.z < 10 || transform.localEulerAngles.z > 350)
                    {
                        Land();
                    }
                }
            }
            else if (GameScene.instance.GetLevel() > 40 && GetComponent<Rigidbody2D>().angularVelocity < 5 && GetComponent<Rigidbody2D>().angularVelocity > -5)
            {
                if (transform.localEulerAngles.z < 20 || transform.localEulerAngles.z > 340)
                {
                    Land();
                }
            }
            else if (GameScene.instance.GetLevel() > 7 && GameScene.instance.GetLevel() <= 40 && GetComponent<Rigidbody2D>().angularVelocity < 10 && GetComponent<Rigidbody2D>().angularVelocity > -10)
            {
                if (transform.localEulerAngles.z < 20 || transform.localEulerAngles.z > 340)
                {
                    Land();
                }
            }
            else if (GameScene.instance.GetLevel() <= 7 && GetComponent<Rigidbody2D>().angularVelocity < 60 && GetComponent<Rigidbody2D>().angularVelocity > -60)
            {
                if (transform.localEulerAngles.z < 20 || transform.localEulerAngles.z > 340)
                {
                    Land();
                }
            }
        }

    }

    public void Score()
    {
        GameScene.instance.Score(1);
        WaterBottle.Instance.Reset();
    }

    public void CheckScore()
    {
    }

    public void Land()
    {
        if (GameScene.instance.m_eState == GAME_STATE.RESULTS)
            return;

        // Score resets isFlipped to 0, so Update stops calling Land on the following frames.
        Score();
        GetComponent<Rigidbody2D>().angularVelocity = 0;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        LeanTween.rotateLocal(gameObject, Vector3.zero, 0.2f);
    }
    public void Flip()
    {
        isFlipped = 1;
        GetComponent<Rigidbody2D>().isKinematic = false;

        // The collider stays off for the first 0.2 s of the flip, and EnableColliders turns it
        // back on.
        GetComponent<BoxCollider2D>().enabled = false;
        LeanTween.delayedCall(0.2f, EnableColliders);
    }

    void EnableColliders()
    {
        GetComponent<BoxCollider2D>().enabled = true;
    }

    public void Reset()
    {
        // Each reset places the center of mass 0.5 units down the local y axis.
        GetComponent<Rigidbody2D>().centerOfMass = new Vector2(0, -0.5f);
        isFlipped = 0;
        GetComponent<Rigidbody2D>().isKinematic = true;
        Debug.Log("Reset");
    }
    public void SetGravity(float gravityValue)
    {
        GetComponent<Rigidbody2D>().gravityScale = gravityValue;

        // The comparison is exact, so only a gravity scale of exactly 8 gets angular drag 1; any
        // other value gets 0.4.
        if (gravityValue == 8f)
        {
            GetComponent<Rigidbody2D>().angularDrag = 1f;
        }
        else
        {
            GetComponent<Rigidbody2D>().angularDrag = 0.4f;
        }
    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        // A Die-tagged hit kills whatever the flip state and sets isFlipped to 3, a state that
        // neither Update nor this handler acts on afterwards.
        if(coll.gameObject.tag == "Die")
        {
            GameScene.instance.Die();
            isFlipped = 3;
        }
        else if (isFlipped == 1)
        {
            Debug.Log("Water Bottle");
            if(coll.gameObject.GetComponent<PlatformObject>())
            {
                // Only a platform whose currentNumber exceeds the current level counts as a
                // landing target; touching one at or below the level kills.
                if (coll.gameObject.GetComponent<PlatformObject>().currentNumber > GameScene.instance.GetLevel())
                {
                    if(coll.gameObject.GetComponent<PlatformObject>().isMoving != PlatformObject.PLATFORMMOVE.NORMAL)
                    {
                        // Cancelling the platform's tweens stops a moving platform under the
                        // bottle.
                        LeanTween.cancel(coll.gameObject);
                    }
                    isFlipped = 2;
                    Debug.Log("Flip 2");
                    // Below level 1000, spin and velocity are halved on contact, for example spin
                    // 200 becomes 100, which makes Update's thresholds easier to meet.
                    if (GameScene.instance.GetLevel() < 1000)
                    {
                        GetComponent<Rigidbody2D>().angularVelocity = GetComponent<Rigidbody2D>().angularVelocity / 2;
                        GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x / 2, GetComponent<Rigidbody2D>().velocity.y / 2);
                    }
                }
                else
                {
                    GameScene.instance.Die();
                    Debug.Log("Flip 0");
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Coins are triggers, so each one is hidden on contact and adds one coin.
        if(coll.gameObject.tag == "Coin")
        {
            coll.gameObject.SetActive(false);
            GameScene.instance.AddCoins(1, true);
        }
    }

    void GroundedRoutine()
    {
        if (isGrounded < 2)
        {
            Debug.Log("Score");
        }
        else
        {
            GameScene.instance.Die();
        }
    }
}
