// Stand-in for the native dialog plug-in: the dialog is printed, and the answer typed at the
// player (Answer) raises OnComplete.
using System;
using UnityEngine;

public class MobileNativeDialog
{
	/// <summary>The dialog on the screen, until it is answered.</summary>
	public static MobileNativeDialog current;
	public readonly string title, message;
	public event Action<MNDialogResult> OnComplete;

	public MobileNativeDialog (string title, string message)
	{
		this.title = title;
		this.message = message;
		current = this;
		Debug.Log ("Dialog: " + title + " - " + message + " [YES/NO]");
	}

	public static void Answer (MNDialogResult result)
	{
		MobileNativeDialog dialog = current;
		current = null;
		if (dialog != null && dialog.OnComplete != null)
			dialog.OnComplete (result);
	}
}
