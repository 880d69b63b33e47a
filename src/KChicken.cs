/*
 * Kicks the can: applies force and torque to its Rigidbody2D and then tells KCan the kick
 * happened.
 */
using UnityEngine;

public class KChicken : MonoBehaviour {
    public GameObject m_objectCan;
    public GameObject m_objectCanSpawn;

	void Start () {
		
	}

	void Update () {
		
	}

    public void Kick(float strength, float angle, float torque)
    {
        // Rotates +X by angle degrees about Z; 90 gives straight up.
        Vector3 direction = Quaternion.AngleAxis(angle, Vector3.forward) * Vector3.right;
        m_objectCan.GetComponent<Rigidbody2D>().AddForce(direction * strength);
        m_objectCan.GetComponent<Rigidbody2D>().AddTorque(torque);
        m_objectCan.GetComponent<KCan>().OnKick();
    }
}
