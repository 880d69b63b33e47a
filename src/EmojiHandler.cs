/*
 * Each emoji button adds itself to the EmojiGridHandler on its parent and sends clicks to
 * GameScene.OnButtonDown. It also runs visual effects: a pop-in scale tween, a heartbeat, a random
 * spin, and a reset that restores the scale saved in Awake and zeroes the rotation.
 * ExecuteInEditMode makes Awake and Start run in the editor as well.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


[ExecuteInEditMode()]
public class EmojiHandler : MonoBehaviour {
    public int m_buttonValue;
    private EmojiGridHandler m_scriptGridHandler;
    private Vector3 m_origScaleValue;

    void Start()
    {
        m_scriptGridHandler = transform.parent.GetComponent<EmojiGridHandler>();

        // The Contains check stops a duplicate entry when the button is already listed, for
        // example when it was assigned in the inspector.
        if (!m_scriptGridHandler.m_listEmojiHandler.Contains(this))
        {
            m_scriptGridHandler.m_listEmojiHandler.Add(this);
            
        }

        GetComponent<Button>().onClick.AddListener(() => { ButtonDown(); });

        
    }

    public void Awake()
    {
        // Awake runs before this object's Start, so the base scale is saved before ScaleIn or
        // ResetEffects can change it.
        m_origScaleValue = this.transform.localScale;
    }


    // Update is called once per frame
    void Update()
    {

    }

    public void ScaleIn()
    {
        LeanTween.cancel(this.gameObject);
        // Drops the scale by 0.5 on every axis and then tweens it back up by 0.5 to the saved
        // scale. A loop count of 2 plays the grow twice.
        this.transform.localScale = m_origScaleValue - new Vector3(0.5f, 0.5f, 0.5f);
        LeanTween.scale(this.gameObject, this.gameObject.transform.localScale + new Vector3(0.5f, 0.5f, 0.5f), 0.2f).setLoopCount(2).setEase(LeanTweenType.easeInOutCubic);
    }

    public void AddScaleEffect()
    {
        GetComponent<ZHeartbeatAnim>().enabled = true;
    }

    public void AddRotationEffect()
    {
        // The integer Random.Range excludes its maximum, so the speed is between -100 and 99, and
        // its sign sets the spin direction.
        var l_randoSpeed = Random.Range(-100, 100);
        GetComponent<ZRotator>().enabled = true;
        GetComponent<ZRotator>().speed = new Vector3(0, 0, l_randoSpeed);
    }

    public void ResetEffects()
    {
        var l_color = GetComponent<Image>().color;
        this.transform.eulerAngles = Vector3.zero;
        this.transform.localScale = m_origScaleValue;
        GetComponent<Image>().color = new Color(l_color.r, l_color.g, l_color.b, 255);
        GetComponent<ZHeartbeatAnim>().enabled = false;
        GetComponent<ZRotator>().enabled = false;
        GetComponent<ZBlinker>().enabled = false;
        // Cancels any ScaleIn tween still running, so it cannot overwrite the restored scale.
        LeanTween.cancel(this.gameObject);
    }

    public void ButtonDown()
    {
        GameScene.instance.OnButtonDown(this);
    }
}
