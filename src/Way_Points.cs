/*
 * Walks its object along its way points at speed units a second, facing each target, and moves on
 * cyclically once within 0.01 units.
 */
using UnityEngine;

public class Way_Points : MonoBehaviour {

	public Transform[] wayPoints;
	public float speed = 2f;
	private int current;

	void Update () {
		Vector3 target = wayPoints[current].position;
		transform.LookAt(target);
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		if(Vector3.Distance(transform.position, target) < 0.01f)
			current = (current + 1) % wayPoints.Length;
	}
}
