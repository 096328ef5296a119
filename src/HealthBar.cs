/*
 * Drains a stamina bar by shrinking this object's x scale each frame, and loads the game-over
 * scene once the scale goes negative. While the bar is between 0.7 and 0.8 of full, it prompts the
 * player to kill the next of four animals and publishes the target through static fields. The
 * static flag blocks further prompts until it is cleared.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {
	
	public float timeBarValue;
	public float totalTime;
	
	GameObject lifeAndTimeBar;
	bool consumeLifeFlag = false;
	
	float timebarOffsetx = 0.0f;
	
    public GameObject Blinking_Button;
    public TextMesh Blink;
    GameObject[] Health_Increasing_Animals;
    public static bool Health_Increasing_Animals_bool  ;
    public static string Health_Increasing_Animals_name;
    public int i;
    /// <summary>
    /// Seconds of stamina left. Start resets it to 100, which also becomes totalTime, so the bar
    /// starts full.
    /// </summary>
    public static float mytime = 100f;
	
    void Start()
    {
        Health_Increasing_Animals_name = string.Empty;
        mytime = 100;
        totalTime = mytime;
        timeBarValue = this.gameObject.transform.localScale.x;
        Health_Increasing_Animals_bool = false;
        lifeAndTimeBar = GameObject.Find("life and time");
        Health_Increasing_Animals = new GameObject[4];
        Health_Increasing_Animals[0] = GameObject.Find("Wolf");
        Health_Increasing_Animals[1] = GameObject.Find("Deer");
        Health_Increasing_Animals[2] = GameObject.Find("Fox");
		Health_Increasing_Animals[3] = GameObject.Find("ZEBRA"); 
        i = 0;
    }
	
	// Update is called once per frame
	void Update () 
    {      
        gameCalculation();  
    }

    public void gameCalculation()
    {
        // Reads the scale set on the previous frame, so game over fires the frame after the bar
        // drops below zero. That is about 100 seconds in, if nothing else changes mytime.
        if (this.gameObject.transform.localScale.x >= 0)
        {
            mytime = mytime - Time.deltaTime;
            timeBarValue = (mytime - Time.deltaTime) / totalTime;
            this.gameObject.transform.localScale = new Vector3(timeBarValue, 1f, 1f);
            if (this.gameObject.transform.localScale.x > 0.7f)
            {
                // Example: with totalTime 100 this window is mytime between about 70 and 80, so
                // the first prompt appears about 20 seconds in. The check on i keeps the index
                // inside the four-slot array.
                if (this.gameObject.transform.localScale.x < 0.8f && !Health_Increasing_Animals_bool && (i < Health_Increasing_Animals.Length))
                {                 
                    Health_Increasing_Animals_name = Health_Increasing_Animals[i].name;
                    Blinking_Button.SetActive(true);
                    Blink.text = "       Kill " + Health_Increasing_Animals[i].name + "\nTo increase Stamina";
                    Blink.GetComponentInChildren<SpriteRenderer>().enabled = true;
                    i = i + 1;
                    Health_Increasing_Animals_bool = true;
                    Debug.Log("inside life");
                }
            }
        }
        else
        {
            PlayerPrefs.SetString("GameOver", "over");
            PlayerPrefs.Save();
            Application.LoadLevel("Game Over");
        }

        // Once the last animal's prompt is cleared, the cycle restarts at Wolf and the target
        // name is cleared.
        if (i == Health_Increasing_Animals.Length && !Health_Increasing_Animals_bool)
        {
            i = 0;
            Health_Increasing_Animals_name = string.Empty;
        }  
    }	
}
