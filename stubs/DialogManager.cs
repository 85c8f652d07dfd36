// Stand-in for the native dialog add-on: a select dialog is printed and recorded, and the host's
// answer (Responder) runs its callback.
using UnityEngine;

public class DialogManager {
	public static DialogManager Instance = new DialogManager();
	string si = "Yes", no = "No";
	int ultimo;
	System.Action<bool> pendiente;

	public void SetLabel(string decide, string cancel, string close) {
		si = decide;
		no = cancel;
	}

	public int ShowSelectDialog(string title, string message, System.Action<bool> callback) {
		pendiente = callback;
		Motor.Registrar("[dialog] " + title + ": " + message + " [" + si + "/" + no + "]");
		return ++ultimo;
	}

	public void Responder(bool decide) {
		System.Action<bool> callback = pendiente;
		pendiente = null;
		callback?.Invoke(decide);
	}
}
