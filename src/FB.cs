/*
 * Runs a one-button flying game drawn entirely with GUI boxes. Start sizes everything from the
 * screen height and loads the stored high score. Update moves the player square under gravity,
 * spawns and scrolls columns, and counts the columns passed. OnGameOver ends a run and saves a
 * better score. OnGUI draws the scene and shows the restart button, which calls ResetMe.
 */
using UnityEngine;
using System.Collections.Generic;

public class FB : MonoBehaviour {

	public float cStartY;

	/// <summary>
	/// acc works as vertical velocity in pixels per second: a click sets it to -500 (upward on
	/// screen), and c_g adds 980 to it each second.
	/// </summary>
	public const float cacc = -500;
	public float y;
	public float x;
	public float size;
	public float brockSize;
	public float acc;
	public bool bStart;

	public List<BrockCell> lCells = new List<BrockCell>();

	/// <summary>
	/// Countdown to the next column, so the first column spawns 3 seconds after a run starts.
	/// </summary>
	public float fsep = csep;
	public const float csep = 3;

	public bool bGameOver;
	public float cFloorSize = 50;

	public float btnSize;

	public int score;
	public int hightScore;
	public bool bHighScore;
	private const string cHighScorePref = "highscore";

	const float c_g = 980;

	void ResetMe() {
		y = cStartY;
		acc = 0;
		lCells.Clear();
		fsep = csep;
		bStart = true;
		bGameOver = false;
		bHighScore = false;
		score = 0;
		x = Screen.width/2 - size*2;
	}

	void Start () {
		btnSize = Screen.height/10;
		size = Screen.height/20;
		brockSize = size*5;
		x = Screen.width/2 - size*2;
	    
        cStartY = (Screen.height/2) - (size/2);
	    
        y = cStartY;
		hightScore = PlayerPrefs.GetInt(cHighScorePref);
		}


	void OnGUI ()
    {
        GUI.Box(new Rect(-10, Screen.height - cFloorSize, Screen.width + 20, cFloorSize + 10), string.Empty);


        GUI.Box(new Rect(x, y, size, size), string.Empty);

		foreach(var v in lCells ) {
			GUI.Box(new Rect(v.x, 0, v.size, v.upy), string.Empty);
			GUI.Box(new Rect(v.x, v.downy, v.size, Screen.height), string.Empty);
		}

		if(bGameOver) { 
			var xx = Screen.width/2 - btnSize/2;
			var yy = (Screen.height/2) - (btnSize/2);
			if(GUI.Button(new Rect(xx, yy, btnSize, btnSize/2), "Restart")) {
				ResetMe();
			}

			GUI.Label(new Rect(xx, yy + (btnSize/2) + 5, btnSize, btnSize/2), "score:" + score);
			GUI.Label(new Rect(xx, yy + ((btnSize/2) + 5)*2, btnSize, btnSize/2), "high score:" + hightScore);

			if(bHighScore) {
				GUI.Box(new Rect(xx, yy + ((btnSize/2) + 10)*2, btnSize*2, btnSize/3), "new high score!");
			}
		}
		else if(bStart){
			GUI.Label(new Rect(10, 10, 100, 20), "score:" + score);			
		}
	}

	void OnGameOver() {
		bGameOver = true;
		if(score > PlayerPrefs.GetInt(cHighScorePref)) {
			PlayerPrefs.SetInt(cHighScorePref, score);
			hightScore = score;
			bHighScore = true;
		}
	}

	void Update () {

		if(bGameOver) {
			// After game over the square keeps falling until it rests on the floor.
			if(y + size < Screen.height - cFloorSize ) {
				acc += Time.deltaTime*c_g;
				y += Time.deltaTime*acc;
			}
		}
		else {
			if(Input.GetMouseButtonDown(0)) {
				// bStart is false until the first click, which starts a run through ResetMe.
				if(!bStart)
					ResetMe();
				acc = cacc;
			}
			
			if(bStart) {
				fsep -= Time.deltaTime;
				if(fsep < 0) {
					fsep = csep;
					lCells.Add(new BrockCell());
				}

				foreach(var v in lCells ) {
					// Columns move left at 100 pixels per second.
					v.x -= Time.deltaTime*100;
					// Ends the run when the square overlaps a column horizontally and is above its
					// gap or below it.
					if(x + size > v.x)
						if(y < v.upy || y + size > v.downy)
							if(x < v.x + v.size)
								if(y < v.upy || y + size > v.downy) {
									OnGameOver();
									continue;
							}

					// A column scores once, when the square's left edge passes the column's
					// middle.
					if(!v.bPassed && x > v.x + v.size*0.5f) {
						score++;
						v.bPassed = true;
					}
				}

				acc += Time.deltaTime*c_g;
				y += Time.deltaTime*acc;
		
				// Touching the top edge or the floor also ends the run.
				if(y < 0 || y + size > Screen.height - cFloorSize) {
					OnGameOver();
				}
			}
		}
	}
}

public class BrockCell {
	public float upy;
	public float downy;
	public float size;
	public float x;
	public bool bPassed;

	public BrockCell() {
		size = Screen.height/16;
		x = Screen.width + size;
		// Screen.height/20 is an integer step and Random.Range returns 0 to 12. At height 800 the
		// step is 40, so upy is at most 480, and the 220 pixel gap ends by 700.
		upy = (Screen.height/20)*Random.Range(0, 13);
		downy = upy + (Screen.height/20)*5.5f;
	}
}
