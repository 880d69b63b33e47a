/*
 * Registers itself as the static instance on Awake; Reset and Instantiate have empty bodies.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
    public static LevelManager instance;

    void Awake()
    {
        instance = this;
    }
    
	void Start () {
		
	}
	
	
	void Update () {
		
	}

    public void Reset()
    {

    }

    public void Instantiate(int count)
    {
    }
}
