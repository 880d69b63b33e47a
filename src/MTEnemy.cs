/*
 * Carries an enemy's move direction as a public value and has no behaviour of its own.
 */
using UnityEngine;

public class MTEnemy : MonoBehaviour
{
	public float m_moveDirection;
}
