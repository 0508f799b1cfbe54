/*
 * Lists the names stored under the "Users" preference key as buttons. Clicking one puts that name
 * in the static username and loads scene 4. A back button returns to scene 0.
 */
using System;
using UnityEngine;

[Serializable]
public class ChoosePlayerScript : MonoBehaviour
{ public GUISkin skin;
 public float ypos;
 public string[] players;
 public bool ready;
 [NonSerialized] public static string username;

 public ChoosePlayerScript()
 {
  ready = true;
 }

 public void Start()
 {
  ypos = Screen.height - Screen.height / 2;
  ypos -= 200f;
  try
  { players = PlayerPrefsX.GetStringArray("Users");
  }
  catch (Exception)
  {
  }
  foreach (string player in players)
  print(player);
 }

 public void Update()
 {
 }

 public void OnGUI()
 {
  GUI.skin = skin;
  // The layout is recomputed on every GUI pass so the buttons stay in place; a height of 800 gives
  // 800 - 400 - 200 = 200, which puts the first name button at 250.
  ypos = Screen.height - Screen.height / 2;
  ypos -= 200f;
  GUI.Label(new Rect(Screen.width - Screen.width / 2, ypos, 300f, 60f), "Choose your username");
  int i = 0;
  while (i < players.Length)
  { ypos += 50f;
   if (GUI.Button(new Rect(Screen.width - Screen.width / 2, ypos, 300f, 50f), players[i]))
   {
    username = players[i];
    Application.LoadLevel(4);
   }
   i++;
  }
  if (!GUI.Button(new Rect(Screen.width - Screen.width / 2, ypos + 100f, 300f, 50f), "Back to main menu"))
  return;
  Application.LoadLevel(0);
 }

 public void Main()
 {
 }
}
