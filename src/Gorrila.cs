/*
 * Drives the player's gorilla every frame. It reads the joystick to move forward or back through a
 * CharacterController and to turn, pulls moveDirection down by hand, and picks Walk, Run or Idle
 * by how far the stick is pushed. An overlap sphere on "ShipsLayer" finds enemies. Those within 8
 * units leave their waypoints, face the gorilla and play an attack for their species, while
 * farther ones get their waypoints back. Jumps come from the on-screen button or the "Jump" input.
 * Raycasts forward and down trigger an attack at obstacles and slow time on water.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CharacterController))]

public class Gorrila : MonoBehaviour {
	public GameObject moveJoystickObject;
	private JoyStick moveJoystick;
	public GameObject GorrilaObject;
	public float speed = 5.0f;
	public float Attackspeed = 1.0f;
	
	private float finalSpeed;
	private CharacterController character;
	private Vector3 velocity;
	private int hitCount;
	
	public DialogButton jumpButton;
	private float distance;
	private bool canJump = true; 
	private Vector3 moveDirection = Vector3.zero; 
	private bool isJumped;
	public float radius = 5.0f;
	private int enemyLayer ;
	
	RaycastHit hit;
	
	private GameObject[] List_of_Animals;
	public Camera cam1;
	public Camera cam2;
	public GameObject newhealth;
	public int chek;

	public GameObject hunter;
	public Vector3 stuff;

	public GameObject camera;
	public AudioClip clickSound;
	private AudioSource mainAudioSource;
	
	
	// Use this for initialization
	void Start () {

		isJumped = false;
		mainAudioSource = camera.GetComponent<AudioSource>();
		
		moveJoystick = moveJoystickObject.GetComponent<JoyStick>();		
		jumpButton.TouchDown_Click_Event += JumbButton_OnClick;
		character = GetComponent<CharacterController>();
		// A bit mask with only that layer's bit set, used to filter the overlap sphere.
		enemyLayer = 1 << LayerMask.NameToLayer("ShipsLayer");
		List_of_Animals = GameObject.FindGameObjectsWithTag("Enemy");
	}
	
	public void JumbButton_OnClick(GameObject sender){
		// Ignored while the joystick is disabled, which GamePlay does during pause.
		if(moveJoystick.joystickEnabled){	
			mainAudioSource.PlayOneShot(clickSound);
			// Sets an upward speed for the Move call in Update. Update subtracts 13 per second, so
			// with Attackspeed 1 the rise stops after about 0.08 s.
			moveDirection.y = Attackspeed;
			GorrilaObject.rigidbody.AddForce(Vector3.up * 5000);
			GorrilaObject.animation.CrossFade("Attack Head Left");
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The radius is 15 but the attack check uses 8. Enemies between 8 and 15 units away take
		// the else branch and resume their waypoints.
		Collider[] hitColliders = Physics.OverlapSphere(GorrilaObject.transform.position, 15, enemyLayer);
		if (hitColliders.Length>0) {
			for (int i = 0;i<hitColliders.Length;i++){
				float distance = Vector3.Distance(hitColliders[i].gameObject.transform.position , GorrilaObject.transform.position);

				if (distance <8)
				{

					/*****************************For Lion***************************/
					Time.timeScale = 0.8f;
					// Time scale was just set to 0.8 and is set again every frame while any
					// collider is within 8 units. Once none are, Update raises it by 0.03 a frame
					// and reaches 1 in 7 frames.
					if (hitColliders[i].gameObject.name.Equals ("LION") && hitColliders[i].gameObject.tag=="Enemy")
					{

						Debug.Log ("lion attack");
						// These species branches assume the enemy has Way_Points. Only the far
						// branch checks for null.
						hitColliders[i].GetComponent<Way_Points>().enabled=false;
						hitColliders[i].gameObject.transform.LookAt (GorrilaObject.transform);
						hitColliders[i].gameObject.animation.Play ("jumpAttack");
						
					}
					/*****************************For BEAR***************************/
					if (hitColliders[i].gameObject.name.Equals ("BEAR") && hitColliders[i].gameObject.tag=="Enemy")
					{
						hitColliders[i].GetComponent<Way_Points>().enabled=false;
						hitColliders[i].gameObject.transform.LookAt (GorrilaObject.transform);
						hitColliders[i].gameObject.animation.Play ("run");
						
					}
					/*****************************For Gorilla***************************/
					if (hitColliders[i].gameObject.name.Equals ("Gorilla2") && hitColliders[i].gameObject.tag=="Enemy")
					{
						hitColliders[i].GetComponent<Way_Points>().enabled=false;
						hitColliders[i].gameObject.transform.LookAt (GorrilaObject.transform);
						hitColliders[i].gameObject.animation.Play ("Attack");
						
					}
					/*****************************For Wolf***************************/
					if (hitColliders[i].gameObject.name.Equals ("Wolf") && hitColliders[i].gameObject.tag=="Enemy")
					{
						hitColliders[i].GetComponent<Way_Points>().enabled=false;
						hitColliders[i].gameObject.transform.LookAt (GorrilaObject.transform);
						hitColliders[i].gameObject.animation.Play ("Attack Jump");
						
					}
					/*****************************For HIPPOPOTAMUS***************************/
					if (hitColliders[i].gameObject.name.Equals ("HIPPOPOTAMUS") && hitColliders[i].gameObject.tag=="Enemy")
					{
						hitColliders[i].GetComponent<Way_Points>().enabled=false;
						hitColliders[i].gameObject.transform.LookAt (GorrilaObject.transform);
						hitColliders[i].gameObject.animation.Play ("bite");
					}
					/*****************************For PANTHER***************************/
					if ((hitColliders[i].gameObject.name.Equals ("cheetahh") && hitColliders[i].gameObject.tag=="Enemy") || (hitColliders[i].gameObject.name.Equals ("panther") && hitColliders[i].gameObject.tag=="Enemy"))
					{
						hitColliders[i].GetComponent<Way_Points>().enabled=false;
						hitColliders[i].gameObject.transform.LookAt (GorrilaObject.transform);
						hitColliders[i].gameObject.animation.Play ("Attack");
					}
					if (hitColliders[i].gameObject.name.Equals ("Tiger") && hitColliders[i].gameObject.tag=="Enemy")
					{
						hitColliders[i].GetComponent<Way_Points>().enabled=false;
						hitColliders[i].gameObject.transform.LookAt (GorrilaObject.transform);
						hitColliders[i].gameObject.animation.Play ("Jump_Attack");
					}
					
				}
				else if (hitColliders[i].gameObject.tag=="Enemy"){
					// Reached only for Enemy-tagged colliders between 8 and 15 units away.
					if(hitColliders[i].GetComponent<Way_Points>()!=null)
					{
						hitColliders[i].GetComponent<Way_Points>().enabled=true;
					}
				}
			}
		}
		
		/************************End*******************************/
		
		
		Vector2 absMove = new Vector2(Mathf.Abs(moveJoystick.GetPosition().x),Mathf.Abs(moveJoystick.GetPosition().y));
		// Speed follows the larger stick axis. For example, position (0.3, -0.8) gives 0.8 * 5 = 4
		// at the default speed.
		finalSpeed = speed * (absMove.x > absMove.y ? absMove.x : absMove.y);
		
		if(Time.timeScale < 1){
			Time.timeScale += 0.03f;
			if(Time.timeScale > 1){
				Time.timeScale = 1;
			}
		}
		
		 Vector3 forward = transform.TransformDirection(Vector3.forward);
		// A stick pulled back moves the gorilla backward. SimpleMove applies its own gravity and
		// ignores the vector's y.
		if(moveJoystick.GetPosition().y < 0)
			character.SimpleMove(forward * -finalSpeed);
		else
			character.SimpleMove(forward * finalSpeed);	
		
		// Turns up to 2 degrees per frame at full deflection, so the turn rate depends on frame
		// rate.
		transform.Rotate(0, moveJoystick.GetPosition().x * 2, 0);
		
		if (Input.GetButtonDown ("Jump")) { 
			moveDirection.y =  Attackspeed;
			GorrilaObject.rigidbody.AddForce(Vector3.up * 5000);
			GorrilaObject.animation.CrossFade("Attack Head Left");
			
		}
		// A jump is the only thing that raises moveDirection.y, so after one it drops below 0 and
		// stays negative. The animation checks below allow ground animations only when it is 0 or
		// less.
		moveDirection.y -= 13 * Time.deltaTime;
		character.Move(moveDirection * Time.deltaTime);
		
		if(Mathf.Abs(moveJoystick.GetPosition().y) > 0)
		{
			// A push between 0 and 0.5 walks. At 0.5 or more the gorilla runs, unless
			// CheckRaycasting found a hurdle or enemy and has already started the attack
			// animation.
			if(Mathf.Abs(moveJoystick.GetPosition().y) < 0.5f)
			{
				if(moveDirection.y <= 0)
				{GorrilaObject.animation.CrossFade("Walk");
				}
				Debug.Log("Walk Animation");
			}
		}	
		if(Mathf.Abs(moveJoystick.GetPosition().y) >= 0.5f)
		{
			if(moveDirection.y <= 0 && !CheckRaycasting())
			{
				GorrilaObject.animation.CrossFade("Run");
			}
			Debug.Log("Idle Animation");
		}
		else if(moveJoystick.GetPosition().y == 0 && !isJumped && moveDirection.y <= 0)
		{
			GorrilaObject.animation.CrossFade("Idle");
		}
		
		RayCastWater_Colision();
	}
	public bool CheckRaycasting()
	{
		// The ray starts 5 units along world X, not along the gorilla's facing, and 2 units up. It
		// then runs 6 units along transform.forward.
		Vector3 Forward_vector=new Vector3(transform.position.x-5f, transform.position.y+2, transform.position.z);
		Debug.DrawRay ( Forward_vector , transform.forward * 6 ,Color.red );
		if(Physics.Raycast(Forward_vector, transform.TransformDirection(Vector3.forward), out hit, 6.0f))
		{
			Debug.Log ("Corocdile_ray hit object:" + hit.transform.name);
			if(hit.transform.tag == "Hurdle" || hit.transform.tag == "Enemy")
			{
				Debug.Log("Rayyyyyyyyyyyyyyyyyyyyyyyyyy");
				GorrilaObject.animation.Play("Attack Head Left");
				return true;
			}
			
		}
		return false;
	}
	
	public bool RayCastWater_Colision()
	{
		Vector3 Down_vector = new Vector3(transform.position.x , transform.position.y + 0.45f, transform.position.z);
		// Casts 2.5 units down from just above the pivot to find ground tagged "water".
		if(Physics.Raycast(Down_vector, transform.TransformDirection(Vector3.down), out hit, 2.5f))
		{
			Debug.Log("ray hit object:" + hit.transform.name);
			if(hit.transform.tag == "water")
			{
				// On water, running (|y| of 0.5 or more) plays "idle" and a released stick plays
				// "Walk Back". Both set the time scale to 0.9, which Update eases back to 1. A
				// push between 0 and 0.5 returns false.
				if(Mathf.Abs(moveJoystick.GetPosition().y) >= 0.5f)
				{
					
						GorrilaObject.animation.CrossFade("idle");
						Time.timeScale = 0.9f;
					return true;
				}
			}
			
			if(hit.transform.tag == "water")
			{
				if(moveJoystick.GetPosition().y == 0.0f)
				{	
						GorrilaObject.animation.CrossFade("Walk Back");
					Time.timeScale = 0.9f;
					return true;					
				}
				
			}
		}
		return false;
	}
	/// <summary>
	/// Plays a head attack and queues Eating, shows cam2 for one second, then switches back to
	/// cam1.
	/// </summary>
	IEnumerator Came_Change(){
		GorrilaObject.animation.Play("Attack Head Right");
		GorrilaObject.animation.PlayQueued("Eating", QueueMode.CompleteOthers);
		cam1.enabled = false;
		cam2.enabled = true;
		yield return new WaitForSeconds (1.0f);
		cam2.enabled = false;
		cam1.enabled = true;
	}
}
