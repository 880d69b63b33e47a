using UnityEngine;

public class PlatformObject : MonoBehaviour
{
    public GameObject spawnArea;
    public int currentNumber;

    public bool isHeightLock;
    public float defaultHeight;

    public MOVESTATES isMoving;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
