/*
 * A sign-up form that takes a name, surname and age. Start loads the known names into the static
 * users array from the "Users" key. A successful sign-up adds a new name with three zero scores
 * under its own key. It then writes the whole list back to "Users", sets the profile user and
 * loads scene 3.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class NewPlayerScript : MonoBehaviour
{ public string firstName;
 public string surname;
 public string details;
 public string inputage;
 public string[] score;
 public int age;
 public GUISkin newSkin;
 [NonSerialized] public static UnityScript.Lang.Array users;

 public NewPlayerScript()
 {
  score = new string[3];
 }

 public void Start()
 {
  users = (UnityScript.Lang.Array)PlayerPrefsX.GetStringArray("Users");
  print("Users -" + users.length);
 }

 public void Update()
 {
 }

 public void OnGUI()
 {
  GUI.skin = newSkin;
  GUI.Label(new Rect(Screen.width - Screen.width / 2, Screen.height - Screen.height / 2 - 300, 300f, 50f), details);
  GUI.Label(new Rect(Screen.width - Screen.width / 2, Screen.height - Screen.height / 2 - 200, 300f, 50f), "Name");
  firstName = GUI.TextField(new Rect(Screen.width - Screen.width / 2, Screen.height - Screen.height / 2 - 170, 300f, 50f), firstName);
  GUI.Label(new Rect(Screen.width - Screen.width / 2, Screen.height - Screen.height / 2 - 100, 300f, 50f), "Surname");
  surname = GUI.TextField(new Rect(Screen.width - Screen.width / 2, Screen.height - Screen.height / 2 - 70, 300f, 50f), surname);
  GUI.Label(new Rect(Screen.width - Screen.width / 2, Screen.height - Screen.height / 2, 300f, 50f), "Age");
  inputage = GUI.TextField(new Rect(Screen.width - Screen.width / 2, Screen.height - Screen.height / 2 + 30, 300f, 50f), inputage);
  if (GUI.Button(new Rect(Screen.width - Screen.width / 2, Screen.height - Screen.height / 2 + 100, 150f, 50f), "Sign up"))
  {
   // Name and surname need at least three characters each and the age field must not be empty;
   // otherwise details shows Invalid Details.
   if (firstName.Length > 2 && surname.Length > 2 && inputage.Length > 0)
   {
    details = firstName + " " + surname + " " + age;
    try
    {
     age = int.Parse(inputage);
    }
    catch (Exception)
    {
     details = "Invalid Age";
    }
    // An age under 13 is refused and details shows Invalid Age.
    if (age >= 13)
    { details = string.Empty;
     score[0] = "0";
     score[1] = "0";
     score[2] = "0";
     string user = firstName + " " + surname;
     // A name that is already registered keeps its stored scores; only a new name gets the three
     // zeros.
     if (!users.Contains(user))
     { PlayerPrefsX.SetStringArray(user, score);
      users.Add(user);
     }
     // The untyped users array is copied into a string array because that is the form the "Users"
     // key is saved in.
     string[] strArray = new string[users.length];
     int index = 0;
     while (index < users.length)
     { strArray[index] = users[index].ToString();
      index++;
     }
     PlayerPrefsX.SetStringArray("Users", strArray);
     PlayerprofileScript.user = user;
     Application.LoadLevel(3);
    }
    else
    details = "Invalid Age";
   }
   else
   details = "Invalid Details";
  }
  // The back button is checked on every pass, whether or not a sign-up was tried.
  if (!GUI.Button(new Rect(Screen.width - Screen.width / 2, Screen.height - Screen.height / 2 + 150, 300f, 50f), "Back to main menu"))
  return;
  Application.LoadLevel(0);
 }

 public void Main()
 {
 }
}
