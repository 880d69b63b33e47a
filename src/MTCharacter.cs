/*
 * Drives a flying character through a state machine held in m_currentState. Each frame, Update
 * sets the Rigidbody2D velocity according to that state. RUN, RUNSTRAIGHT and SUCCESS sweep
 * between x = ±5.6; RUN also bounces between y = -1 and 9, while RUNSTRAIGHT flies level. POOPRUN
 * moves vertically to a target height and stops there. SWOOP dives, and SWOOPUP climbs to
 * m_maxFlight before handing over to the run chosen in m_nextState. Collisions with Enemy-tagged
 * objects score and start a climb, and Die-tagged objects report death to GameScene.
 */
using UnityEngine;

public class MTCharacter : MonoBehaviour {
    /// <summary>
    /// Assigned in Start rather than Awake, so code that reads it before this Start runs does not
    /// see this object.
    /// </summary>
    public static MTCharacter instance;

    public GameObject m_spriteObject;

    public GameObject m_objectParticle;
    public GameObject m_objectParticleChar;
    public GameObject m_rootParticle;

    public AudioClip m_audioSwoosh;

    /// <summary>
    /// Mode 1 scales max speed by 0.8, switches to a level run at each screen edge and uses lower
    /// climb heights; modes 0 and 2 play the death animation and particles.
    /// </summary>
    public int m_currentMode;

    public MTCHAR_STATES m_currentState;
    /// <summary>
    /// Chosen by SwoopUp or SwoopUpReset and read only when SWOOPUP reaches m_maxFlight.
    /// </summary>
    private MTCHAR_STATES m_nextState;

    public GameObject m_prefabPoop;
    public GameObject m_rootPoop;

    public GameObject m_objectHairRoot;

    /// <summary>
    /// Bounds for the random climb height in SwoopUp; the minimum is 0 until SetSpawnRange is
    /// called.
    /// </summary>
    private float m_minSpawnRange;
    private float m_maxSpawnRange = 10.0f;

    private bool m_hasSpawned = false;
    private bool m_hasPooped = false;

    private float m_moveSpeed = 5.0f;
    private float m_moveSpeedVertical = 3.0f;
    /// <summary>
    /// A value of 1 moves left and -1 moves right; MoveLeft and MoveRight flip it at x = ∓5.6.
    /// </summary>
    private float m_moveDirection = 1.0f;
    /// <summary>
    /// A value of 1 means up, -1 down and 0 level, and it multiplies the vertical speed in MoveLeft
    /// and MoveRight.
    /// </summary>
    private float m_moveDirectionVertical = 1.0f;

    public float m_defaultScale = 0.8f;
    /// <summary>
    /// Rerolled by Run, RunStraight and Success, and scales both horizontal and vertical speed.
    /// </summary>
    private float m_speedMultiplier = 1.0f;

    /// <summary>
    /// SWOOP uses this as its downward velocity; SWOOPUP negates it to climb at 22.
    /// </summary>
    private float m_swoopSpeed = -22.0f;
    /// <summary>
    /// Local height at which SWOOPUP ends and the next run begins.
    /// </summary>
    private float m_maxFlight = 9.0f;

    /// <summary>
    /// Upper bound passed to Run and RunStraight for the random speed multiplier.
    /// </summary>
    private float m_maxSpeed = 1.5f;

    /// <summary>
    /// Height that POOPRUN moves toward, set by PoopRun.
    /// </summary>
    private float m_targetVertical = 0.0f;
    private float m_targetVerticalMax = 0.0f;

    public SFXHandler m_sfxPoopSpawn;
    public SFXHandler m_sfxPoopDie;

    void Start()
    {
        m_moveDirection = 1.0f;
        m_moveDirectionVertical = -1.0f;
        MTCharacter.instance = this;
        m_nextState = MTCHAR_STATES.RUN;
        m_hasSpawned = false;
        m_hasPooped = false;
        // Registers the poop prefab name with a count of 20 and root m_rootPoop; Poop later spawns
        // by this same name.
        ZSingleton<ZObjectMgr>.Instance.AddNewObject(m_prefabPoop.name, 20, m_rootPoop);
    }

    void Update()
    {
        // DIE has no case, so in that state no velocity is set here.
        switch (m_currentState)
        {
            case MTCHAR_STATES.IDLE:
                break;
            case MTCHAR_STATES.POOPRUN:
                {
                    // PoopRun set the direction from the target; once the target is passed the
                    // direction becomes 0, neither branch runs, and the velocity stays zero.
                    if (m_moveDirectionVertical == 1.0f)
                    {
                        this.MoveUpPoop();
                    }
                    else if (m_moveDirectionVertical == -1.0f)
                    {
                        MoveDownPoop();
                    }
                    break;
                }

            case MTCHAR_STATES.RUN:
                {
                    // The horizontal move sets the full velocity, including the vertical part, so
                    // it must run before the vertical bound check.
                    if (m_moveDirection == 1.0f)
                    {
                        this.MoveLeft();
                    }
                    else
                    {
                        MoveRight();
                    }

					if (m_moveDirectionVertical == 1.0f)
					{
						this.MoveUp();
					}
					else
					{
						MoveDown();
					}
                    break;
                }

            // Makes the same calls as RUN; it stays level only because RunStraight set the
            // vertical direction to 0, so the velocity has no y part.
            case MTCHAR_STATES.RUNSTRAIGHT:
                {
                    if (m_moveDirection == 1.0f)
                    {
                        this.MoveLeft();
                    }
                    else
                    {
                        MoveRight();
                    }

                    if (m_moveDirectionVertical == 1.0f)
                    {
						this.MoveUp();
                    }
                    else
                    {
                        MoveDown();
                    }
                    break;
                }

            case MTCHAR_STATES.SWOOP:
                {
                    // Dives until a collision or another call changes the state.
                    GetComponent<Rigidbody2D>().velocity = new Vector3(0.0f, m_swoopSpeed, 0.0f);
                    break;
                }

            case MTCHAR_STATES.SWOOPUP:
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector3(0.0f, -m_swoopSpeed, 0.0f);
                    // For example, at level 2 the run is level even if m_nextState is RUN; above
                    // level 3, RUN gives the bouncing run.
                    if (this.transform.localPosition.y > m_maxFlight)
                    {
                        if (GameScene.instance.GetLevel() > 3 && m_nextState == MTCHAR_STATES.RUN)
                        {
                            this.Run(m_maxSpeed);
                        }
                        else
                        {
                            this.RunStraight(m_maxSpeed);
                        }
                    }
                    break;
                }

            // Moves exactly as RUN does; it differs only in being entered through Success with a
            // multiplier of 1 to 2.
            case MTCHAR_STATES.SUCCESS:
                {
					if (m_moveDirection == 1.0f)
					{
						this.MoveLeft();
					}
					else
					{
						MoveRight();
					}

					if (m_moveDirectionVertical == 1.0f)
					{
						this.MoveUp();
					}
					else
					{
						MoveDown();
					}
                    break;
                }
        }
    }

    public void Poop()
    {
        // Ignored while dead.
        if (m_currentState == MTCHAR_STATES.DIE)
        {
            return;
        }

		GameObject poop = ZSingleton<ZObjectMgr>.Instance.Spawn2D(m_prefabPoop.name, m_objectHairRoot.transform.position);
		poop.transform.parent = m_rootPoop.transform;
		poop.transform.localEulerAngles = Vector3.zero;
        // Re-enables the collider and dynamic physics on every spawn, whatever state the returned
        // instance was left in.
        poop.GetComponent<BoxCollider2D>().enabled = true;
        poop.GetComponent<Rigidbody2D>().isKinematic = false;
        poop.transform.position = new Vector3(
              m_objectHairRoot.transform.position.x, m_objectHairRoot.transform.position.y,
              m_objectHairRoot.transform.position.z);
		poop.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        m_sfxPoopSpawn.PlaySFX();
    }

    public void Success()
    {
        // The early return keeps the multiplier and direction from being rerolled on repeated
        // calls.
        if (m_currentState == MTCHAR_STATES.SUCCESS)
        {
            return;
        }

        this.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        this.transform.localScale = new Vector3(m_defaultScale, m_defaultScale, m_defaultScale);

        m_speedMultiplier = Random.Range(1.0f, 2.0f);

        // The integer Range gives 0 to 99, so values above 50 (51 to 99) choose up 49 times in
        // 100.
        int rand = Random.Range(0, 100);

        if (rand > 50)
        {
            m_moveDirectionVertical = 1.0f;
        }
        else
        {
            m_moveDirectionVertical = -1.0f;
        }

        m_currentState = MTCHAR_STATES.SUCCESS;
    }

    public void PoopDie()
    {
        m_sfxPoopDie.PlaySFX();
    }

    public void PoopRun(float forceVertical = -999.0f)
    {
        // The value -999 means no height was forced, so a random target is picked. The upper bound
        // grows with level: level 30 gives -1 to 10, level 8 gives -1 to 8, and level 3 gives -1
        // to 7.
        if (forceVertical == -999.0f)
        {
            if (GameScene.instance.GetLevel() > 25)
            {
                m_targetVertical = Random.Range(-1.0f, 10.0f);
            }
            else if (GameScene.instance.GetLevel() > 10)
            {
                m_targetVertical = Random.Range(-1.0f, 9.0f);
            }
            else if (GameScene.instance.GetLevel() > 5)
            {
                m_targetVertical = Random.Range(-1.0f, 8.0f);
            }
            else
            {
                m_targetVertical = Random.Range(-1.0f, 7.0f);
            }
        }
        else
        {
            m_targetVertical = forceVertical;
        }

        // If the current height equals the target, the previous vertical direction is kept, and
        // the POOPRUN step stops once the target is passed.
        if (this.transform.localPosition.y < m_targetVertical)
        {
            m_moveDirectionVertical = 1.0f;
        }
        else if (this.transform.localPosition.y > m_targetVertical)
        {
            m_moveDirectionVertical = -1.0f;
        }

        m_currentState = MTCHAR_STATES.POOPRUN;
    }

    public void SetMaxSpeed(float maxSpeed)
    {
        m_maxSpeed = maxSpeed;
        // For example, a max speed of 2.0 in mode 1 becomes 1.6.
        if (this.m_currentMode == 1)
        {
            m_maxSpeed *= 0.8f;
        }
    }

    public void SetDirection(int direction)
    {
        // A negative direction mirrors the sprite through a negative X scale; any size other than
        // 1 also stretches the width.
        this.transform.localScale = new Vector3(m_defaultScale * direction, m_defaultScale, m_defaultScale);
    }

    public void Run(float maxSpeed = 1.0f)
    {
        // Repeat calls while already running keep the current multiplier and vertical direction.
        if (m_currentState == MTCHAR_STATES.RUN)
        {
            return;
        }

        this.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        this.transform.localScale = new Vector3(m_defaultScale, m_defaultScale, m_defaultScale);

        // The default max of 1 gives a multiplier of exactly 1.
        m_speedMultiplier = Random.Range(1.0f, maxSpeed);

        int rand = Random.Range(0, 100);

        if (rand > 50)
        {
            m_moveDirectionVertical = 1.0f;
        }
        else
        {
            m_moveDirectionVertical = -1.0f;
        }

        m_currentState = MTCHAR_STATES.RUN;
    }

    public void RunStraight(float maxSpeed = 1.0f)
    {
        if (m_currentState == MTCHAR_STATES.RUNSTRAIGHT)
        {
            return;
        }

        this.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        this.transform.localScale = new Vector3(m_defaultScale, m_defaultScale, m_defaultScale);

        m_speedMultiplier = Random.Range(1.0f, maxSpeed);
        // Zero vertical direction means level flight in Update.
        m_moveDirectionVertical = 0.0f;
        m_currentState = MTCHAR_STATES.RUNSTRAIGHT;
    }

    public void Reset()
    {
        // Undoes Die by making the body dynamic again, then sends the character to height 3 in
        // POOPRUN.
        this.GetComponent<Rigidbody2D>().isKinematic = false;
        this.PoopRun(3.0f);
        m_hasSpawned = false;
        this.GetComponent<CircleCollider2D>().enabled = true;
        // Ends the animator playback mode that Die starts.
        m_spriteObject.GetComponent<Animator>().StopPlayback();
        m_objectParticle.SetActive(false);
    }

    public void Swoop()
    {
        if (m_currentState == MTCHAR_STATES.DIE)
        {
            return;
        }

        // Repeat calls while already diving skip the sound and the rotation.
        if (m_currentState == MTCHAR_STATES.SWOOP)
        {
            return;
        }

        ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioSwoosh);
        // Rotated -90 degrees so it faces down for the dive.
        this.transform.localEulerAngles = new Vector3(0.0f, 0.0f, -90.0f);
        this.transform.localScale = new Vector3(m_defaultScale, m_defaultScale, m_defaultScale);
        m_currentState = MTCHAR_STATES.SWOOP;
    }

    public void SetSpawnRange(float minRange, float maxRange)
    {
        m_minSpawnRange = minRange;
        m_maxSpawnRange = maxRange;
    }

    public void RandomSwoop()
    {
        // Only starts a bouncing run bounded by m_maxSpeed; nothing else happens here.
        Run(m_maxSpeed);
    }

    public void SwoopUp()
    {
        if (m_currentState == MTCHAR_STATES.SWOOPUP)
        {
            return;
        }

        // With 0 to 99: values 51 to 99 (49%) choose RUN moving down and keep the previous
        // m_maxFlight; values 31 to 50 (20%) fly level at a random height near the top of the
        // range; values 0 to 30 (31%) fly level near the bottom. For example, a range of 2 to 10
        // gives 8 to 10 or 2 to 5.
        int rand = Random.Range(0, 100);

        if (rand > 50)
        {
            m_moveDirectionVertical = -1.0f;
            m_nextState = MTCHAR_STATES.RUN;
        }
        else if (rand > 30)
        {
            m_nextState = MTCHAR_STATES.RUNSTRAIGHT;
            m_maxFlight = Random.Range(m_maxSpawnRange - 2.0f, m_maxSpawnRange);
        }
        else
        {
            m_nextState = MTCHAR_STATES.RUNSTRAIGHT;
            m_maxFlight = Random.Range(m_minSpawnRange, m_minSpawnRange + 3.0f);
        }

        // Mode 1 replaces the choice above with a level run at a height from the minimum up to 6.
        if (this.m_currentMode == 1)
        {
            m_maxFlight = Random.Range(m_minSpawnRange, 6.0f);
            m_nextState = MTCHAR_STATES.RUNSTRAIGHT;
        }

        // Zero gravity lets the climb hold its set velocity, and no code in this class raises it
        // again.
        this.GetComponent<Rigidbody2D>().gravityScale = 0.0f;

        ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioSwoosh);
        this.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
        this.transform.localScale = new Vector3(m_defaultScale, m_defaultScale, m_defaultScale);
        m_currentState = MTCHAR_STATES.SWOOPUP;
    }


    /// <summary>
    /// Unlike SwoopUp, this plays no sound, leaves gravity unchanged and always climbs to 4 before
    /// a level run.
    /// </summary>
    public void SwoopUpReset()
    {
        if (m_currentState == MTCHAR_STATES.SWOOPUP)
        {
            return;
        }

        m_nextState = MTCHAR_STATES.RUNSTRAIGHT;
        m_maxFlight = 4.0f;

        this.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
        this.transform.localScale = new Vector3(m_defaultScale, m_defaultScale, m_defaultScale);
        m_currentState = MTCHAR_STATES.SWOOPUP;
    }

    public void Die()
    {
        if (m_currentState == MTCHAR_STATES.DIE)
        {
            return;
        }

        // Kinematic with its collider off, the body stops taking physics forces and collisions
        // until Reset.
        this.GetComponent<Rigidbody2D>().isKinematic = true;
        this.GetComponent<CircleCollider2D>().enabled = false;

        m_currentState = MTCHAR_STATES.DIE;
        if (this.m_currentMode == 0 || this.m_currentMode == 2)
        {
            m_spriteObject.GetComponent<Animator>().StartPlayback();
        }

        // Clears the particle system before moving and replaying it, so particles from an earlier
        // burst do not remain at the old position.
        m_objectParticleChar.GetComponent<ParticleSystem>().Clear();
        m_objectParticleChar.transform.position = m_rootParticle.transform.position;
        m_objectParticleChar.SetActive(true);
        if (this.m_currentMode == 0 || this.m_currentMode == 2)
        {
            m_objectParticleChar.GetComponent<ParticleSystem>().Play();
        }
    }

    void MoveLeft()
    {

        // For example, a multiplier of 1.5 with the vertical direction at 1 gives a velocity of
        // (-7.5, 4.5).
        GetComponent<Rigidbody2D>().velocity = new Vector3(-m_moveSpeed * m_speedMultiplier, m_moveSpeedVertical * m_moveDirectionVertical * m_speedMultiplier, 0.0f);
        this.transform.localScale = new Vector3(-m_defaultScale, m_defaultScale, m_defaultScale);
        // Past the left bound, the direction flips so the next frame moves right. In mode 1 the
        // character also switches to a level run, which is skipped if it is already in one.
        if (this.transform.localPosition.x < -5.6f)
        {
            m_moveDirection = -1.0f;

            ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioSwoosh);

            if (m_hasSpawned == false && m_currentMode == 1 && GameScene.instance.m_eState != GAME_STATE.RESULTS && GameScene.instance.m_eState != GAME_STATE.PLAY_END)
            {
                m_hasSpawned = true;
            }

            if (this.m_currentMode == 1)
            {
                RunStraight(m_maxSpeed);
            }
        }
    }

    void MoveRight()
    {

        // Mirror of MoveLeft: a positive X velocity and scale, flipping back at x > 5.6.
        GetComponent<Rigidbody2D>().velocity = new Vector3(m_moveSpeed * m_speedMultiplier, m_moveSpeedVertical * m_moveDirectionVertical * m_speedMultiplier, 0.0f);
        this.transform.localScale = new Vector3(m_defaultScale, m_defaultScale, m_defaultScale);
        if (this.transform.localPosition.x > 5.6f)
        {
            m_moveDirection = 1.0f;

            ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioSwoosh);

            if (m_hasSpawned == false && m_currentMode == 1 && GameScene.instance.m_eState != GAME_STATE.RESULTS && GameScene.instance.m_eState != GAME_STATE.PLAY_END)
            {
                m_hasSpawned = true;
            }

            if (this.m_currentMode == 1)
            {
                RunStraight(m_maxSpeed);
            }
        }
    }

    void MoveDown()
    {
        // Only flips the direction; the velocity for this frame was already set, so the change
        // takes effect next frame.
        if (this.transform.localPosition.y < -1.0f)
        {
            m_moveDirectionVertical = 1.0f;
            ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioSwoosh);
        }
    }

    void MoveUp()
    {
        // Upper bound of the bouncing run, which turns downward above a local y of 9.
        if (this.transform.localPosition.y > 9.0f)
        {
            m_moveDirectionVertical = -1.0f;
            ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioSwoosh);
        }
    }

    void MoveDownPoop()
    {
        // Once the target is passed, stops and sets the direction to 0 so that Update calls
        // neither POOPRUN move again; until then it falls at 10.
        if (this.transform.localPosition.y < m_targetVertical)
        {
            m_moveDirectionVertical = 0.0f;
            ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioSwoosh);
            GetComponent<Rigidbody2D>().velocity = new Vector3(0.0f, 0.0f, 0.0f);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector3(0.0f, -10.0f, 0.0f);
        }
    }

    void MoveUpPoop()
    {
        // Mirror of MoveDownPoop, rising at 10 until it passes the target.
        if (this.transform.localPosition.y > m_targetVertical)
        {
            m_moveDirectionVertical = 0.0f;
            ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioSwoosh);
            GetComponent<Rigidbody2D>().velocity = new Vector3(0.0f, 0.0f, 0.0f);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector3(0.0f, 10.0f, 0.0f);
        }
    }

    public void AnimateDeathParticle(GameObject enemyObject)
    {
        m_objectParticle.GetComponent<ParticleSystem>().Clear();
        // Plays the burst at the given object's position rather than at m_rootParticle.
        m_objectParticle.transform.position = enemyObject.transform.position;
        m_objectParticle.SetActive(true);
        m_objectParticle.GetComponent<ParticleSystem>().Play();
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // Collisions are ignored after death and on the results screen.
        if (m_currentState == MTCHAR_STATES.DIE)
        {
            return;
        }

        if (GameScene.instance.m_eState == GAME_STATE.RESULTS)
        {
            return;
        }

        if (coll.gameObject.tag == "Die")
        {
            GameScene.instance.Die();
        }
        else if (coll.gameObject.tag == "Enemy")
        {
            // Any enemy hit starts a climb before the score is decided.
            SwoopUp();

            // A headshot needs the character's x just behind the enemy's leading side. For an
            // enemy moving right, x must lie in (enemyX - 0.05, enemyX + 0.5), and the window is
            // mirrored for one moving left. For example, with an enemy at x = 2 moving right, a
            // character at x = 2.3 scores 2, while one at x = 1.9 scores 1.
            if ((coll.gameObject.GetComponent<MTEnemy>().m_moveDirection > 0.0f && (this.transform.position.x < coll.gameObject.transform.position.x + 0.5f && this.transform.position.x > coll.gameObject.transform.position.x - 0.05f))
            || (coll.gameObject.GetComponent<MTEnemy>().m_moveDirection < 0.0f && (this.transform.position.x > coll.gameObject.transform.position.x - 0.5f && this.transform.position.x < coll.gameObject.transform.position.x + 0.05f)))
            {
                GameScene.instance.Score(2);
                GameScene.instance.HitHeadshot(this.transform.position);
            }
            else
            {
                GameScene.instance.Score(1);
            }

            m_objectParticle.GetComponent<ParticleSystem>().Clear();
            m_objectParticle.transform.position = m_rootParticle.transform.position;
            m_objectParticle.SetActive(true);
            m_objectParticle.GetComponent<ParticleSystem>().Play();

            m_hasSpawned = false;
        }
    }
}
