using UnityEngine;

public class DialogButton : MonoBehaviour {

	public event System.Action<GameObject> TouchDown_Click_Event;

	// Unity sends OnMouseDown for a touch or click on the collider; a disabled button stays blocked.
	void OnMouseDown () {
		if(enabled && TouchDown_Click_Event != null)
			TouchDown_Click_Event(gameObject);
	}
}
