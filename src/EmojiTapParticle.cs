/*
 * Shows a tap particle that rises 1 unit in 0.35 seconds while it fades, then hides itself.
 * enableParticle(true) restores the default color and starts the rise, and Disappear calls
 * enableParticle(false). Start must run before the first enableParticle, because it stores the
 * default color.
 */
using UnityEngine;
using UnityEngine.UI;

public class EmojiTapParticle : MonoBehaviour {
    public GameObject m_objectTarget;
    public float m_minDistance = 0.0f;
    private bool m_isEnabled = false;
    private Vector3 m_origPos;
    private Color m_colorDefault;
    private float alphaValue = 1;
	// Use this for initialization
	void Start () {
        m_colorDefault = GetComponent<Image>().color;
	}

    public void enableParticle(bool p_isEnabled)
    {
        m_isEnabled = p_isEnabled;
        // Deactivating the object also stops Update, so the fade pauses while the particle is
        // hidden.
        this.gameObject.SetActive(m_isEnabled);
        GetComponent<Image>().color = m_colorDefault;
        alphaValue = m_colorDefault.a;
        if (m_isEnabled)
        {
            // Read once, so the rise starts from where the particle is shown.
            m_origPos = this.transform.position;
            MoveUp();
        }
    }
	// Update is called once per frame
	void Update () {
        if (m_isEnabled)
        {
            // Alpha drops by 1 per second from its default. Starting at 1, it would reach 0 after
            // one second, but the rise hides the particle at 0.35 seconds, when alpha is near
            // 0.65.
            alphaValue -= 1.0f * Time.deltaTime;
            GetComponent<Image>().color = new Color(m_colorDefault.r, m_colorDefault.g, m_colorDefault.b, alphaValue);
        }
	}

    private void MoveUp()
    {
        LeanTween.moveY(this.gameObject, m_origPos.y + 1.0f, 0.35f).setOnComplete(Disappear);
        LeanTween.color(this.gameObject, new Color(m_colorDefault.r, m_colorDefault.g, m_colorDefault.b, 0), 1.0f);
    }

    private void Disappear()
    {
        enableParticle(false);
    }

    private void Enlarge()
    {
        LeanTween.scale(m_objectTarget.gameObject, m_objectTarget.transform.localScale + new Vector3(0.1f, 0.1f, 0.1f), 0.1f).setOnComplete(Shrink);
    }

    private void Shrink()
    {
        LeanTween.scale(m_objectTarget.gameObject, new Vector3(m_origPos.x, m_origPos.y, m_origPos.z), 0.1f);
    } 
}
