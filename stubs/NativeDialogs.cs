// Stand-in for the native popups plugin (MobileNativeDialog, MNAndroidNative): the dialog is the
// device's, played by the host through Engine.Answer. As the plugin's native side does, the answer
// comes back by SendMessage "onPopUpCallBack" to the popup's GameObject.
using System;
using UnityEngine;

public enum MNDialogResult
{
	YES,
	NO
}

public static class MNAndroidNative
{
	public static void showMessage(string title, string message, string ok) =>
		Engine.ShowDialog(title + ": " + message + " [" + ok + "]", yes => GameObject.Find("AndroidPopUp")?.SendMessage("onPopUpCallBack", "0"));
}

public class MobileNativeDialog
{
	public event Action<MNDialogResult> OnComplete;

	public MobileNativeDialog(string title, string message)
	{
		GameObject popup = new GameObject("MobileNativeDialog");
		popup.AddComponent<Listener>().dialog = this;
		Engine.ShowDialog(title + ": " + message + " [Yes] [No]", yes => popup.SendMessage("onPopUpCallBack", yes ? "0" : "1"));
	}

	class Listener : MonoBehaviour
	{
		internal MobileNativeDialog dialog;

		void onPopUpCallBack(string buttonIndex)
		{
			dialog.OnComplete?.Invoke(buttonIndex == "0" ? MNDialogResult.YES : MNDialogResult.NO);
			Destroy(gameObject);
		}
	}
}
