/*
 * Numbers the emoji buttons by their list order at Start, and swaps the sprite of a button chosen
 * by number.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class EmojiGridHandler : MonoBehaviour {
    public List<EmojiHandler> m_listEmojiHandler;
    
	// Use this for initialization
	void Start () {
        // Values follow list order, so reordering m_listEmojiHandler changes the value of each
        // button.
        int i = 0;
        foreach (EmojiHandler l_handler in m_listEmojiHandler)
        {
            l_handler.m_buttonValue = i;
            i++;
        }
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void ChangeImage(int number, Sprite image)
    {
        // The modulo wraps numbers past the end: with 9 handlers, number 10 sets index 1.
        m_listEmojiHandler[number % m_listEmojiHandler.Count].gameObject.GetComponent<Image>().sprite = image;
    }

    
}
