/*
 * Holds references for collision feedback and two coroutines. One spawns the blood prefab at
 * bulet_move_to after 0.07 s and destroys it 0.7 s later. The other waits 4 s, switches back to
 * Camera1, zeroes the local rotation and re-enables the parent Gorrila script and JumpButton.
 */
using UnityEngine;
using System.Collections;

public class GorrilaCollisionScript : MonoBehaviour {
	
	private int score;
	public GameObject scoreObject;
	
	private GameObject lastHitObject;
	private Gorrila gorrilaScript;
	public static int col_chek;
	public bool Attack_Bool;
	public GameObject blood;
	public Transform bulet_move_to;
	public Camera Camera1;
	public Camera Camera2;
	public GameObject healthBar;
	public TextMesh Health_Increasing_Animals_text;

	public GameObject Blinking_Button;
	
	/// <summary>
	/// A static event shared by all instances. Subscribers need to remove their handlers, as
	/// GamePlay does with RayCollision.
	/// </summary>
	public static event System.Action<GameObject> GoatCollisionWithObjectType_;
	
	void Start () {
		Debug.Log("Value"+Constants.AttackCheck);
	}
	
	IEnumerator Blood_Creator(){
		yield return new WaitForSeconds(0.07f);
		GameObject bld = (GameObject)Instantiate(blood, bulet_move_to.transform.position, bulet_move_to.transform.rotation);
		Destroy(bld, 0.7f);
	}

	IEnumerator Collision_Cam_Delay(){
		yield return new WaitForSeconds(4.0f);
		Camera1.enabled = true;
		Camera2.enabled = false;
		transform.gameObject.transform.localRotation = Quaternion.Euler(0,0,0);
		transform.gameObject.GetComponentInParent<Gorrila>().enabled = true;
		// Looks up "JumpButton" by name each time. If no active object has that name, this throws.
		GameObject.Find ("JumpButton").GetComponent<DialogButton>().enabled = true;
	}
	
	void Update () {
	}
}
