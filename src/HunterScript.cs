/*
 * Makes a hunter detect the gorilla and kill it. Each frame, until a Rhino collision sets
 * Hunter_Collision_Chek, a sphere query on the ShipsLayer_Hunter layer finds colliders within 10
 * units. A near hit sets Hunter_Bool and Constants.playerlife, faces the gorilla and starts
 * Hunter_Attack, while a far one stops it. Hunter_Attack waits two seconds per tick and lowers the
 * health slider, then plays the gorilla's death once and starts GameOver, which loads the
 * game-over scene two seconds later.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HunterScript : MonoBehaviour {
    private int enemyHunter;
    public GameObject Gorrila_Object;
    public bool Hunter_Bool;
    public Slider Healthslider;
    public Camera Camera2;
    public Camera Camera1; 	
    public AudioSource fire;
    public int Hunter_Collision_Chek;
    public int Animation_Playing;
    private bool Hunter_Attacking;
    public GameObject Blood;
    // Use this for initialization
    void Start ()
    {
        Healthslider.maxValue = 100f;
        Healthslider.minValue = 0f;
        Hunter_Bool = false;
        Hunter_Collision_Chek = 0;
        Animation_Playing = 0;
        Debug.Log("HunterBool"+Hunter_Bool);
       // Bit mask with only the named layer's bit set, so OverlapSphere ignores colliders on every
       // other layer.
       enemyHunter = (1 << LayerMask.NameToLayer("ShipsLayer_Hunter"));
    }

    IEnumerator Hunter_Attack()
    {
        while (true)
        {
            if (Hunter_Bool && Constants.playerlife)
            {
                yield return new WaitForSeconds(2f);
                // The slider runs from 0 to 100 as set in Start, so each two-second tick takes one
                // point.
                Healthslider.value -= 1;
                // Both flags are checked again after the wait, so a Rhino collision during it
                // skips the camera switch and the death.
                if (Hunter_Bool && Hunter_Collision_Chek != 1)
                {
                    Camera1.enabled = false;
                    Camera2.enabled = true;
                    Gorrila_Object.GetComponentInParent<Gorrila>().enabled = false;
                    // Animation_Playing stays 1 after the first pass, so the death, blood and
                    // GameOver start only once even though the loop keeps ticking.
                    if (Animation_Playing != 1)
                    {
                        Gorrila_Object.animation.Play("Death");

                        Gorrila_Object.GetComponent<BoxCollider>().enabled = false;
                        Animation_Playing = 1;
                        GameObject bld = (GameObject)Instantiate(Blood, Gorrila_Object.transform.position, Gorrila_Object.transform.rotation);
                        Destroy(bld, 1f);
                        if (this.gameObject.name.Equals("Hunter"))
                        {
                            this.gameObject.animation.Play("Fire_standing");
                        }
                        this.gameObject.GetComponent<BoxCollider>().enabled = false;
                        StartCoroutine(GameOver());
                    }
                    Debug.Log("8Seconds");
                }
            }
            else
            {
                // When either flag is false, the loop waits one frame and clears both, until
                // Update sets them again on a near hit.
                yield return null;
                Hunter_Bool = false;
                Constants.playerlife = false;
            }
        }
    }

    IEnumerator GameOver()
    {
        yield return new WaitForSeconds(2f);
        PlayerPrefs.SetString("GameOver", "over");
        PlayerPrefs.Save();
        Application.LoadLevel("Game Over");
    }

	// Update is called once per frame
	void Update ()
    {
        if (Hunter_Collision_Chek != 1)
        {
            Collider[] hitColiders_Hunter = Physics.OverlapSphere(this.gameObject.transform.position, 10, enemyHunter);
            Debug.Log("hitColider_Hunter" + hitColiders_Hunter.Length);
            if (hitColiders_Hunter.Length > 0)
            {
                for (int i = 0; i < hitColiders_Hunter.Length; i++)
                {
                    // Measured to the hit object's transform position, so a large collider can
                    // overlap the sphere yet count as far. A distance of exactly 10 takes neither
                    // branch.
                    float distance_hunter = Vector3.Distance(hitColiders_Hunter[i].gameObject.transform.position, this.gameObject.transform.position);

                    if (distance_hunter < 10)
                    {
                        Debug.Log("Near");
                        Hunter_Bool = true;
                        Constants.playerlife = true;
                        this.gameObject.transform.LookAt(Gorrila_Object.transform);
                        // Hunter_Attack starts once while the hunter is near, unless
                        // Constants.AttackCheck is set, and runs until the gorilla is far.
                        if (!Constants.AttackCheck && !Hunter_Attacking)
                        {
                           Hunter_Attacking = true;
                           StartCoroutine("Hunter_Attack");
                        }
                    }
                    else if (distance_hunter > 10)
                    {
                        Debug.Log("Far");
                        Constants.playerlife = false;
                        Debug.Log("Attack value" + Constants.AttackCheck);
                        // Stopping by name works because the coroutine was started with its string
                        // name.
                        StopCoroutine("Hunter_Attack");
                        Hunter_Attacking = false;
                    }
                }
            }
        }
     
    }

    void OnCollisionEnter(Collision collidingOne)
    {
        Debug.Log("ok");
        if (collidingOne.collider.name.Equals("Rhino") && this.gameObject.tag == "hunt" && collidingOne.collider.tag == "Enemy")
        {
            Hunter_Collision_Chek = 1;
        }
    }

    IEnumerator  Came_Change()
    {
        yield return new WaitForSeconds(3f);
        Gorrila_Object.GetComponentInParent<Gorrila>().enabled = true;
    }
}
