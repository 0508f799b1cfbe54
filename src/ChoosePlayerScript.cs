using System;
using UnityEngine;
using UnityScript.Lang;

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
  ypos = (float)(Screen.height - Screen.height / 2);
  ypos -= 200f;
  try
  { players = PlayerPrefsX.GetStringArray("Users");
  }
  catch (Exception)
  {
  }
  foreach (string ua in players)
  print(ua.ToString());
  return;
 }

 public void Update()
 {
 }

 public void OnGUI()
 {
  GUI.skin = skin;
  ypos = (float)(Screen.height - Screen.height / 2);
  ypos -= 200f;
  GUI.Label(new Rect((float)(Screen.width - Screen.width / 2), ypos, 300f, 60f), "Choose your username");
  int i = 0;
  while (i < players.Length)
  { ypos += 50f;
   if (GUI.Button(new Rect((float)(Screen.width - Screen.width / 2), ypos, 300f, 50f), players[i]))
   {
    username = players[i];
    Application.LoadLevel(4);
   }
   i++;
  }
  if (!GUI.Button(new Rect((float)(Screen.width - Screen.width / 2), (ypos + 100f), 300f, 50f), "Back to main menu"))
  return;
  Application.LoadLevel(0);
 }

 public void Main()
 {
 }
}
