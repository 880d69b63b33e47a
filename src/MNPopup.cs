/*
 * Base popup that holds a title, a message and a completion callback, which does nothing by
 * default.
 */
using UnityEngine;


public class MNPopup : MonoBehaviour {

	public string title;
	public string message;
	public System.Action<MNDialogResult> OnComplete = delegate { return; };

}
