/*
 * Runs a 60-second level timer with pausing, and draws the end-of-level and game-over menus. Start
 * copies the level number from the main camera's spheresGenerator. Update reads the elapsed time
 * and sets Time.timeScale, and OnGUI uses the same elapsed value to show time left and to choose
 * buttons. Every menu choice except Next Level calls saveScores on the player's HeroController
 * before loading another scene.
 */
using System;
using UnityEngine;

[Serializable]
public class timingController : MonoBehaviour
{
	
	public int elapsedTimeInSeconds;
	
	public GUISkin skin;
	public GUISkin skin2;
	public float spaceBarPressedInSeconds;
	public float spacebartime;
	
	public bool paused;
	
	public HeroController hr;
	
	public int level;
	
	public void Start ()
	{
		paused = false;
		
		// The main camera must carry a spheresGenerator, or reading its level throws.
		spheresGenerator generator = (spheresGenerator)Camera.mainCamera.GetComponent("spheresGenerator");
		
		level = generator.level;
		
		elapsedTimeInSeconds = 0;
	}

	
	public void Update ()
	{
		// The Player-tagged object's HeroController is fetched every frame so the OnGUI buttons
		// have it.
		hr = (HeroController)GameObject.FindGameObjectWithTag("Player").GetComponent("HeroController");
		
		if(HeroController.lives > 0)
		{
			// Time.timeSinceLevelLoad follows the time scale, so the elapsed value stops rising
			// once the scale hits 0. That keeps the equality test below true after the minute
			// ends.
			elapsedTimeInSeconds = (int)(Time.timeSinceLevelLoad);
			
			if(elapsedTimeInSeconds == 60)
			{
				Time.timeScale = 0.0f;
			}
			else
			{
				// Pause toggling is only checked before the 60-second mark.
				if(Input.GetKeyDown(KeyCode.P))
				paused = !paused;
			
				if(paused)
							Time.timeScale = 0.0f;
				else
					Time.timeScale = 1.0f;
			}						
		}
		else
		{
			// When no lives remain, the game stays frozen until a menu button loads a scene.
			Time.timeScale = 0;	
		}
		
	}
	
	public void OnGUI ()
	{
		if(HeroController.lives > 0)
		{
			GUI.skin = skin;
		
			// For example, 42 elapsed seconds displays "Time left: 18".
			GUI.Label(new Rect(Screen.width - 150, 120, 300, 50), "Time left: " + (60 - elapsedTimeInSeconds));

			if(paused)
				GUI.Label(new Rect(Screen.width - (Screen.width/2), Screen.height - (Screen.height/2) , 300, 50), "Pause");
			
			if(elapsedTimeInSeconds == 60)
			{
				Time.timeScale = 0.0f;
				
				GUI.skin = skin2;
				
				if(level == 1)
				{
					if(GUI.Button(new Rect(Screen.width - (Screen.width/2), (Screen.height - (Screen.height/2) - 100), 200, 50), "Next Level"))
					{
						// Level 1 continues to scene 5, level 2 to scene 6, and level 3 ends the
						// demo.
						Application.LoadLevel(5);
					}
					
					if(GUI.Button(new Rect(Screen.width - (Screen.width/2), (Screen.height - (Screen.height/2) - 20), 200, 50), "Exit"))
					{
						hr.saveScores();
						
						Application.LoadLevel(0);
					}
				}
				else if(level == 2)
				{
					if(GUI.Button(new Rect(Screen.width - (Screen.width/2), (Screen.height - (Screen.height/2) - 100), 200, 50), "Next Level"))
					{
						Application.LoadLevel(6);
					}
					
					if(GUI.Button(new Rect(Screen.width - (Screen.width/2), (Screen.height - (Screen.height/2) - 20), 200, 50), "Exit"))
					{
						hr.saveScores();
				
						Application.LoadLevel(0);
					}	
				}
				else if(level == 3)
				{
					GUI.color = Color.red;
					GUI.Label(new Rect (Screen.width - (Screen.width/2), Screen.height - (Screen.height/2) - 50 , 400,50), "Congratulations! You have completed the Demo");
					
					GUI.skin = skin;
					if(GUI.Button(new Rect(Screen.width - (Screen.width/2), (Screen.height - (Screen.height/2) - 20), 200, 50), "Exit"))
					{
						hr.saveScores();
						
						Application.LoadLevel(0);
					}				
				}	
			}
		}
		else
		{
			// Retry saves scores and reloads scene 3. The other button returns to scene 0.
			if(GUI.Button(new Rect(Screen.width - (Screen.width/2), (Screen.height - (Screen.height/2) - 100), 200, 50), "Retry"))
			{
				hr.saveScores();
				
				Application.LoadLevel(3);
			}
			
			if(GUI.Button(new Rect(Screen.width - (Screen.width/2), (Screen.height - (Screen.height/2) - 20), 200, 50), "Go back to main menu"))
			{
				hr.saveScores();
				
				Application.LoadLevel(0);
			}			
		}
		
	}
}
