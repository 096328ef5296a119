/*
 * Holds one public integer score, starting at 0, on its object.
 */
using UnityEngine;

public class ScoreScript : MonoBehaviour {

	public int score;
}
