/*
 * Loops a tutorial hand gesture. The hand shows the pressed sprite while it moves up and right
 * from a start point, shows the released sprite during a pause, then jumps back and repeats.
 */
using UnityEngine;

public class TutorialHandAnimator : MonoBehaviour
{
    public Sprite m_spriteDown;
    public Sprite m_spriteUp;

    Vector3 currentPosition;
	// Use this for initialization
	void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void AnimateUpperRight(Vector3 position)
    {
        // Clears any running tween so that repeated calls don't stack loops.
        LeanTween.cancel(gameObject);
        currentPosition = position;
        gameObject.transform.position = currentPosition;
        LeanTween.move(gameObject, gameObject.transform.position+new Vector3(3f,8f,0), 0.6f).setOnComplete(AnimateRelease);
        GetComponent<SpriteRenderer>().sprite = m_spriteDown;
    }

    public void AnimateRelease()
    {
        // Tweening x to its current value moves nothing; it only acts as a 0.8-second wait before
        // AnimateReset.
        LeanTween.moveX(gameObject, gameObject.transform.position.x, 0.8f).setOnComplete(AnimateReset);
        GetComponent<SpriteRenderer>().sprite = m_spriteUp;
    }

    public void AnimateReset()
    {
        transform.localPosition = currentPosition;
        AnimateUpperRight(currentPosition);
    }
}
