/*
 * Draws the main menu near the middle of the screen. Its buttons load scene 2 to start and scene 1
 * to sign up, or quit the application.
 */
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
  float x = Screen.width / 2 - 50;
  float y = Screen.height / 2 - 150;
  GUI.Label(new Rect(x, y, 300f, 60f), "Welcome to star collectors");
  if (GUI.Button(new Rect(x, y + 50f, 150f, 50f), "Start game!"))
  Application.LoadLevel(2);
  if (GUI.Button(new Rect(x, y + 110f, 150f, 50f), "Sign up"))
  Application.LoadLevel(1);
  // While GUI.enabled is false, the High Scores button is drawn but cannot be clicked.
  GUI.enabled = false;
  if (GUI.Button(new Rect(x, y + 170f, 150f, 50f), "High Scores"))
  { }
  GUI.enabled = true;
  if (!GUI.Button(new Rect(x, y + 230f, 150f, 50f), "Quit"))
  return;
  Application.Quit();
 }

 public void Main()
 {
 }
}
