/*
 * Holds public platform settings in fields; its Start and Update bodies are empty.
 */
using UnityEngine;

public class PlatformObject : MonoBehaviour
{
    public GameObject spawnArea;
    public int currentNumber;

    public bool isHeightLock;
    public float defaultHeight;

    /// <summary>
    /// Selects whether the platform is NORMAL or MOVING.
    /// </summary>
    public enum PLATFORMMOVE { NORMAL, MOVING }

    public PLATFORMMOVE isMoving;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
