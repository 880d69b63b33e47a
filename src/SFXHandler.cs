/*
 * Holds an editor-set list of clips; each call picks one uniformly with the integer Random.Range,
 * whose upper bound is exclusive, and plays it through the ZAudioMgr singleton.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SFXHandler {
    public List<AudioClip> m_listAudio;

    public void PlaySFX()
    {
        // An empty list gives index 0, and the lookup then throws.
        int index = UnityEngine.Random.Range(0, m_listAudio.Count);
        ZSingleton<ZAudioMgr>.Instance.PlaySFX(m_listAudio[index]);
    }

    public void PlaySFXRandomPitch()
    {
        int index = UnityEngine.Random.Range(0, m_listAudio.Count);
        // This random value from 0.1 to 0.6 is passed as the second argument of PlaySFXVolume.
        float randomPitch = UnityEngine.Random.Range(0.1f, 0.6f);
        ZSingleton<ZAudioMgr>.Instance.PlaySFXVolume(m_listAudio[index], randomPitch);
    }
}
