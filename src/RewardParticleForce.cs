/*
 * Bursts a pool of coin objects outward with random impulses, gives each a random travel time and
 * a share of a coin total, then plays two particle systems and a celebration sound. Reset hides
 * the coins and puts them back at the position recorded in Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class RewardParticleForce : MonoBehaviour
{
    public static RewardParticleForce Instance;
    public GameObject m_objectParticle;
    public GameObject m_objectParticle2;
    public AudioClip m_audioCelebrate;

    public List<GameObject> m_coinObj = new List<GameObject>();

    private Vector3 m_startPosition;

    void Start()
    {
        // Instance is only assigned here, in Start.
        Instance = this;
        m_startPosition = transform.position;
    }

    public void ActivateRewardsEffect(int coinValue)
    {
        for (int i = 0; i < m_coinObj.Count; i++)
        {
            float posx = Random.Range(-5f, 5f);
            float posy = Random.Range(-5f, 5f);
            
            float speed = Random.Range(0.3f, 1.3f);

            Vector2 pos = new Vector2(posx, posy);
            
            m_coinObj[i].gameObject.SetActive(true);
            // Each axis is random in -5..5 and scaled by 10, so the impulse is at most 50 per
            // axis.
            m_coinObj[i].GetComponent<Rigidbody2D>().AddForce(pos * 10f, ForceMode2D.Impulse);

            
            m_coinObj[i].GetComponent<EmojiRewardParticle>().m_travelTime = speed;
            
            m_coinObj[i].GetComponent<EmojiRewardParticle>().MoveParticleDelayed(1f);
            // Splits coinValue evenly and gives the remainder to the first coins, so 10 over 4
            // coins gives 3, 3, 2, 2.
            m_coinObj[i].GetComponent<EmojiRewardParticle>().m_coinValue = Mathf.FloorToInt(1f * coinValue / m_coinObj.Count) + (i < coinValue % m_coinObj.Count ? 1 : 0);
        }

        m_objectParticle.GetComponent<ParticleSystem>().Play();
        m_objectParticle2.GetComponent<ParticleSystem>().Play();
        
        ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_audioCelebrate);

    }

    public void Reset()
    {
        for (int i = 0; i < m_coinObj.Count; i++)
        {
            m_coinObj[i].gameObject.SetActive(false);
            m_coinObj[i].transform.position = m_startPosition;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.K))
        {
        }
        else if (Input.GetKeyDown(KeyCode.L))
        {
            // Pressing L hides and repositions the coins.
            Reset();
        }
    }
}
