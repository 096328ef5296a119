/*
 * Counts down a time limit chosen by the saved Level and shows it in this object's TextMesh. On
 * reaching zero it saves TimeUp and loads the game-over scene. The countdown and display pause
 * while GamePlay.time_chek is 1.
 */
using UnityEngine;

public class LevelTime : MonoBehaviour {
	
	float levelTime;
	TextMesh textMesh;
	
	float minutes;
	float seconds;
	float hours;
	// Use this for initialization
	void Start () {
		textMesh = this.gameObject.GetComponent<TextMesh>();
		setLevelTime();
	}
	
	// Update is called once per frame
	void Update () {

        if (GamePlay.time_chek != 1)
        {
            levelTime -= Time.deltaTime;
            if (levelTime <= 0)
            {
                PlayerPrefs.SetString("GameOver", "TimeUp");
                PlayerPrefs.Save();
                Application.LoadLevel("Game Over");
            }
            calculateTimeValeus();

            string timeText = string.Empty;
            if (hours > 1)
            {
                timeText = timeText + (int)hours + ":";
            }
            if (minutes > 1)
            {
                timeText = timeText + (int)minutes + ":";
            }

            // Example: 150 seconds gives minutes 2.5 and seconds 30, shown as 2:30, while 45
            // seconds shows as 45. Hours appear only above 3600 seconds, which no listed level
            // reaches.
            timeText = timeText + ((int)seconds).ToString(minutes > 1 ? "00" : "0");
            textMesh.text = timeText;
        }
	}
	
	void calculateTimeValeus()
	{
		minutes = levelTime/60;
		hours = minutes/60;
		seconds = levelTime%60;
	}
	
	void setLevelTime()
	{
		
		// GetInt returns 0 when Level was never saved, which selects the 2000-second case.
		int level_selected = PlayerPrefs.GetInt("Level");
		
		// A level outside 0 to 15 leaves levelTime at 0, so the first Update ends the level as
		// time up.
		switch(level_selected)
		{
		case 0:
			levelTime = 2000f;
			break;
			
		case 1:
			levelTime = 150f;
			break;
			
		case 2:
		    levelTime = 220f;
			break;
			
		case 3:
			levelTime = 250f;
            break;

        case 4:
            levelTime = 230f;
            break;

		case 5:
            levelTime = 300f;
            break;

		case 6:
            levelTime = 400f;
			break;

        case 7:
            levelTime = 400f;
            break;

        case 8:
            levelTime = 500f;
            break;

        case 9:
            levelTime = 550f;
            break;

        case 10:
            levelTime = 600f;
            break;

        case 11:
             levelTime = 600f;
            break;

        case 12:
            levelTime = 600f;
            break;

        case 13:
            levelTime = 600f;
            break;

        case 14:
            levelTime = 600f;
            break;

        case 15:
            levelTime = 600f;
            break;
		}
        // Stores the starting limit in whole seconds under Time.
        PlayerPrefs.SetInt("Time", (int)levelTime);
	}
}
