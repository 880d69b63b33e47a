using UnityEngine;




#if UNITY_ANDROID
public class MNAndroidMessage : MNPopup {

	public string ok;


	public static MNAndroidMessage Create(string title, string message)    {

		return Create(title, message, "Ok");

	}

	public static MNAndroidMessage Create(string title, string message, string ok)    {


		MNAndroidMessage builder = (new GameObject("AndroidPopUp")).AddComponent<MNAndroidMessage>();
		builder.title = title;
		builder.message = message;
		builder.ok = ok;
		
		builder.init();
		
		return builder;
	}

	public void init() {
		MNAndroidNative.showMessage(title, message, ok);
	}


	public void onPopUpCallBack( string buttonIndex) {

		OnComplete(MNDialogResult.YES);
		Destroy(gameObject);
	}
}
#endif
