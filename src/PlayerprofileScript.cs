/*
 * Shows the chosen player's name and saved scores, read once in Start from PlayerPrefsX under the
 * name copied from ChoosePlayerScript, then drawn every OnGUI pass with buttons that switch scenes
 * by build index.
 */
using UnityEngine;

[System.Serializable]
public class PlayerprofileScript : MonoBehaviour {
	
	public GUISkin newSkin;
	public string[] scores;
	[System.NonSerialized]
	public static string user;
	
	// Use this for initialization
	public virtual void  Start (){
		user = ChoosePlayerScript.username;
		scores = PlayerPrefsX.GetStringArray(user.ToString());
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
	}
	
	public virtual void  OnGUI (){
		GUI.skin = newSkin;
		float a;
		float b;
		a = Screen.width/2 - 50;
		b = Screen.height/2 - 150;
		GUI.Label(new Rect(a,b, 300, 60),"Profile");
		GUI.Label(new Rect(a,b+50, 300, 60),user.ToString());
		b += 50;
		
		print ("aaa0" + scores[0]);
		print ("aaa1" + scores[1]);
		print ("aaa2" + scores[2]);
		// Each row sits 40 pixels below the previous one, so the buttons drawn after the loop
		// follow the last score.
		for (var i = 0; i < scores.Length; ++i) {
			print(scores[i]);
			b += 40;
			print ("a=" + i);
			GUI.Label(new Rect(a,b,300,60),"Score" + i + " " + scores[i]);
		}
		if (GUI.Button(new Rect(a,b+50,150,50),"Start game!")){
			Application.LoadLevel(3);
		}
		if (GUI.Button(new Rect(a,b+100,300,50),"Back to main menu")){
			Application.LoadLevel(0);
		}
	}
}
