// Stand-in for the native iOS yes/no dialog: nothing is drawn, so the caller gives the player's answer
// to the dialog last opened.
using System;
using UnityEngine;

public enum IOSDialogResult { YES, NO }

public class IOSDialog {
	public static IOSDialog last;

	public event Action<IOSDialogResult> OnComplete;

	public static IOSDialog Create (string title, string message) {
		Debug.Log ("Dialog: " + title + " - " + message);
		return last = new IOSDialog ();
	}

	public void Answer (IOSDialogResult result) {
		OnComplete?.Invoke (result);
	}
}
