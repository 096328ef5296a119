/*
 * Draws a countdown bar that shrinks with IMGUI and tracks the seconds since a start mark, leaving
 * out time spent paused. Callers set the length with SetTimeDuration, begin with StartTime (which
 * calls reset), and use Pause and Resume. Every OnGUI recomputes the bar width from
 * Time.timeSinceLevelLoad minus start and the paused seconds. Toggle returns true once each time
 * another timeDelay seconds have passed, and Increment and Decrement shift the start mark.
 */
using UnityEngine;


public class GameTimer : MonoBehaviour {

	public Texture2D texture_gameplay_timebar_clock;

	public Texture2D texture_gameplay_timebar;

	public Texture2D texture_gameplay_timerbar_back;

	/// <summary>
	/// Holds the bar's position and size. Only the width changes after Awake.
	/// </summary>
	Rect timebar_rect;

	float timeDelay;

	float offsetx;

	void Awake()
	{
		texture_gameplay_timebar_clock = Resources.Load("GamePlay/timebar_clock", typeof(Texture2D)) as Texture2D;
		texture_gameplay_timebar = Resources.Load("GamePlay/timebar", typeof(Texture2D)) as Texture2D;
		texture_gameplay_timerbar_back = Resources.Load("GamePlay/timebar_back", typeof(Texture2D)) as Texture2D;

		// Built in Awake, as Unity allows no Resources.Load in a component's constructor; the textures
		// must exist under Resources/GamePlay.
		timebar_rect = new Rect(Utils.getX(525f), Utils.getY(25f), Utils.getX(texture_gameplay_timebar.width), Utils.getY(texture_gameplay_timebar.height));
																			
	}	

	public void ResetTime(){
		timebar_rect.width = Utils.getX(texture_gameplay_timebar.width);
		start = Time.timeSinceLevelLoad;
	}
		
	void OnGUI(){
		
		GUI.depth = 2;
		
		DrawBackground(520f, 20f, texture_gameplay_timerbar_back, -5f, -5f);
		
		DrawTimeBarBackground(525f, 25f, texture_gameplay_timebar, -5f, -5f);
		
		DrawBackground(445f, 0f, texture_gameplay_timebar_clock, -10f, -10f);
		
	}
	
	void DrawBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY){
		
		// Offsets are percentages of the texture size. For example, offsetY -5 on a 40 px tall
		// texture becomes -2, so the texture is drawn 38 px tall before scaling.
		offsetX = texture_.width * (offsetX / 100);
		offsetY = texture_.height * (offsetY / 100);
		
		GUI.DrawTexture(new Rect(Utils.getX(x), Utils.getY(y), Utils.getX(texture_.width), Utils.getY(texture_.height + offsetY)), texture_);
		
	}


	void DrawTimeBarBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY){
		offsetX = Utils.getX(texture_.width) * (offsetX / 100);
		offsetY = Utils.getY(texture_.height) * (offsetY / 100);

		if(!isPaused && isStarted){
			// The width shrinks by offsetx, passed through getX, for each unpaused second. With a
			// 300 px texture and SetTimeDuration(60), offsetx is 5, so after 30 s the width is
			// getX(300) - getX(5)*30. If SetTimeDuration was never called, offsetx is 0 and the
			// bar stays full.
			timebar_rect.width = Utils.getX(texture_gameplay_timebar.width) - Utils.getX(offsetx) * (float)(Time.timeSinceLevelLoad - start - paused_seconds);
		}															
		GUI.DrawTexture(timebar_rect, texture_);
	}

	bool isStarted;

	public bool isPaused;

	double start = -1;

	double startTime = -1;

	double seconds = -1;
	
	double start_paused_seconds = -1;

	double paused_seconds = -1;

	public void reset(){
		
		ResetTime();
		
		isStarted = false;
		
		isPaused = false;
		
		start_paused_seconds = 0;		
		
		paused_seconds = 0;
		
		start = Time.timeSinceLevelLoad;
		
		startTime = 0;
		
	}
	
	public void StartTime(){
		
		reset();
		
		startTime = 0;
		
		start = Time.timeSinceLevelLoad;
		
		isStarted = true;
	}
	
	public void Pause(){
		
		start_paused_seconds = Time.timeSinceLevelLoad;		
		
		isPaused = true;
		
	}
	
	public void Resume(){		
		isPaused = false;
		
		// Adds each pause's length to the total, so elapsed time leaves it out.
		paused_seconds += (Time.timeSinceLevelLoad - start_paused_seconds);
	}
	
	public void SetTimeDuration(float t){
		
		timeDelay = t;
		
		// The integer width divided by a float gives a float step in pixels per second.
		offsetx = texture_gameplay_timebar.width / timeDelay;
		
	}
	
	public void Increment(float t){
		
		// Moving start later gives t seconds back. If start would pass the current time, the timer
		// is reset instead, which also clears isStarted.
		start += t;
		
		if(start > Time.timeSinceLevelLoad){
			
			reset();
			
		}
		
	}
	
	public void Decrement(float t){
		
		// Moving start earlier uses up t seconds. A start below 0 triggers reset.
		start -= t;
		
		if(start < 0){
			
			reset();
			
		}
	}
	
	public int GetElapsedTime(){
		// While paused, this returns the last value computed before the pause, so the reading
		// stays frozen.
		if(!isPaused){
			seconds = (Time.timeSinceLevelLoad - start - paused_seconds);
			return (int)seconds;
		}
		else{
		  return (int)seconds;
		}
	}
	
	public bool Toggle(){
				
		if(!isPaused){
			
			seconds = (Time.timeSinceLevelLoad - start - paused_seconds);
			
			// startTime holds the elapsed value at the last true result. With timeDelay 10 and
			// polling every frame, this returns true near 10, 20 and 30 s.
			if(seconds - startTime >= timeDelay){
				
				startTime = seconds;
				
				return true;
				
			}
			else{
				
				return false;
				
			}
		}
		else{
		 return false;
		}
	}
}
