using UnityEngine;

public class ZWaterMover : MonoBehaviour
{
    float currentSpeed = 1f;

    // Use this for initialization
    void Start()
    {
        currentSpeed = Random.Range(0.4f, 0.6f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.localPosition -= new Vector3(currentSpeed * 1f, 0, 0) * Time.deltaTime;

        if (transform.localPosition.x <= -11f)
        {
            transform.localPosition += new Vector3(20, 0, 0);
        }
    }
}
