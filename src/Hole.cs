/*
 * Exposes an editor-assigned list of objects; its callbacks do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class Hole : MonoBehaviour {
    public List<GameObject> m_listHoles;

   
	void Start () {
		
	}
	
	
	void Update () {
		
	}
}
