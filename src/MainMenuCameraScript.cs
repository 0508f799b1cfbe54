using System;
using UnityEngine;

[Serializable]
public class MainMenuCameraScript : MonoBehaviour
{ public GUISkin newSkin;

 public void Start()
 {
 }

 public void Update()
 {
 }

 public void OnGUI()
 {
  GUI.skin = newSkin;
  float button_width = Screen.width / 2 - 50;
  float button_height = Screen.height / 2 - 150;
  GUI.Label(new Rect(button_width, button_height, 300f, 60f), "Welcome to star collectors");
  if (GUI.Button(new Rect(button_width, button_height + 50f, 150f, 50f), "Start game!"))
  Application.LoadLevel(2);
  if (GUI.Button(new Rect(button_width, button_height + 110f, 150f, 50f), "Sign up"))
  Application.LoadLevel(1);
  GUI.enabled = false;
  if (GUI.Button(new Rect(button_width, button_height + 170f, 150f, 50f), "High Scores"))
  { }
  GUI.enabled = true;
  if (!GUI.Button(new Rect(button_width, button_height + 230f, 150f, 50f), "Quit"))
  return;
  Application.Quit();
 }

 public void Main()
 {
 }
}
