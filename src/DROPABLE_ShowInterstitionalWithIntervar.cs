/*
 * Shows a full-screen ad at startup and then every five minutes of game time, counted from the
 * last showing. FixedUpdate turns the elapsed whole seconds into a remaining count. OnGUI reads
 * that count every frame to draw a countdown, dimming the screen during the last six seconds.
 */
using UnityEngine;

//Ставиться в один обьект в начале игры, независимая от сцены реклама
public class DROPABLE_ShowInterstitionalWithIntervar : MonoBehaviour {
		
	private int showIntervalMin = 5;
	private int showIntervalSec;

	private int startGuiTimerShowTime = 6;
	
	private bool timerStarted = false;

	private int reversedTime;
	private Texture2D dimTexture;
	
	private float lastTime;

	void Start () {
		// Five minutes become 300 seconds.
		showIntervalSec = showIntervalMin * 60;
		InitTexture ();
		NS_AdMobVelvavel.AdMobInterstitional.Instance.ShowAdIfLoaded ();
		UpdateLastTime ();
	}


	void FixedUpdate () {			
		// At 297.6 s elapsed, currentSegment is 297 and reversedTime is 3. At 300 the ad shows and
		// the count restarts from that moment.
		int currentSegment = (int)(Time.time - lastTime);	
		reversedTime = showIntervalSec - currentSegment;
		if (currentSegment >= showIntervalSec) {
			NS_AdMobVelvavel.AdMobInterstitional.Instance.ShowAdIfLoaded ();	
			timerStarted = false;
			UpdateLastTime ();
		}
	}

	public void DrawTimer ()
	{
		int size = GUI.skin.label.fontSize;
		int newSize = size;
		
		// A reversedTime of 5 down to 0 covers the last six seconds. The label adds one, so it
		// reads 6 down to 1.
		if (reversedTime < startGuiTimerShowTime) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), dimTexture);
			newSize = ScreenPersantage_v1f1.ScreenPersentage.PersentToPX (30f);
		}
		
		ScreenPersantage_v1f1.ScreenPersentage.SetFontSizePX (newSize);

		GUI.Label (new Rect (0, Screen.height / 2 - newSize / 2, Screen.width, Screen.height), (reversedTime + 1) + string.Empty);	
		// Restores the earlier size so GUI drawn later keeps its own font.
		ScreenPersantage_v1f1.ScreenPersentage.SetFontSizePX (size);
	}

	void OnGUI ()
	{
		GUI.depth = -100;
		DrawTimer ();
	}

	void InitTexture ()
	{
		dimTexture = new Texture2D (1, 1, TextureFormat.ARGB32, false);
		dimTexture.SetPixel (0, 0, new Color (0, 0, 0, 0.5f));
		dimTexture.Apply ();
	}

	private void UpdateLastTime(){
		lastTime = Time.time;
	}
}
