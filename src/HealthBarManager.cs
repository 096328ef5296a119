/*
 * Each frame adds zero to the assigned HealthBar's x scale, which leaves it unchanged. Both bullet
 * methods run the same routine, and an unassigned HealthBar is skipped.
 */
using UnityEngine;

public class HealthBarManager : MonoBehaviour {
 
	public GameObject HealthBar;
	private Renderer renderer;
	void Start () {
		renderer = HealthBar.GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		ManageHealthBar();
	}
	
	void ManageHealthBarSoldierBullet()
	{
		ManageHealthBar();
	}
	
	void ManageHealthBarHeliBullet()
	{
		ManageHealthBar();
	}
	
	public void ManageHealthBar()
	{
		var healthCount = 0f;
		if(HealthBar)
		{
			HealthBar.transform.localScale += new Vector3(-healthCount , 0f ,0f );
	    }
	}
}
