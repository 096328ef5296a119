/*
 * Hides the objectives panel when its ok button is pressed and records this as 1 in the static
 * objective_chek, which Start resets to 0.
 */
using UnityEngine;

public class Objectives : MonoBehaviour {

	public static int objective_chek;
	public GameObject okButton;

	void Start () {
		objective_chek = 0;
		okButton.GetComponent<DialogButton>().TouchDown_Click_Event += okButtonAction;
	}

	private void okButtonAction (GameObject sender) {
		objective_chek = 1;
		gameObject.SetActive(false);
	}
}
