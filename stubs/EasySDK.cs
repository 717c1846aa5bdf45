// Stand-in for EasySDK, the phone's share and feedback SDK: it prints what it would hand to the phone.
using UnityEngine;

public class EasySDK {
	public static void CallShare (string text) => Debug.Log("share: " + text);
	public static void CallFeedBack () => Debug.Log("feedback page opens");

	public static void CallExit () {
		Debug.Log("exit");
		System.Environment.Exit(0);
	}
}
