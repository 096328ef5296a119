using UnityEngine;

public class RayCollision : MonoBehaviour {

	public static event System.Action<GameObject> AnimalCollisionWithObjectType_;
	public float distance = 1.5f;

	private GameObject lastHitObject;
	RaycastHit hit;

	void Update () {
		GameObject hitObject = null;
		if(Physics.Raycast(transform.position + Vector3.up, transform.TransformDirection(Vector3.forward), out hit, distance))
			hitObject = hit.collider.gameObject;
		// Raised once when the player runs into an object, not on every frame it stays ahead.
		if(hitObject != null && hitObject != lastHitObject && AnimalCollisionWithObjectType_ != null)
			AnimalCollisionWithObjectType_(hitObject);
		lastHitObject = hitObject;
	}
}
