using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class HeroController : MonoBehaviour
{ public GUISkin Lifesskin;
 public GUISkin Scoreskin;
 public GUISkin Timeskin;
 public GUISkin playerNameskin;
 public GUISkin Variableskin;
 public int moveSpeed;
 [NonSerialized] public static int lives;
 [NonSerialized] public static int score;
 public int force;
 public bool jumped;
 public int time1;
 public spheresGenerator spheresgen;
 public string name1;
 public string[] highscores;
 public UnityScript.Lang.Array scores;

 public HeroController()
 {
  scores = new UnityScript.Lang.Array();
 }

 public void Start()
 {
  moveSpeed = 15;
  spheresGenerator x = (spheresGenerator)Camera.mainCamera.GetComponent("spheresGenerator");
  if (x.level == 1)
  { lives = 3;
   score = 0;
  }
  else
  lives = lives;
  name1 = PlayerprofileScript.user;
  highscores = PlayerPrefsX.GetStringArray(name1);
  int i = 0;
  while (i < highscores.Length)
  { scores.Add(int.Parse(highscores[i]));
   print("highscore" + i + " " + highscores[i]);
   i++;
  }
  print("scores" + scores.length);
  jumped = false;
  time1 = 0;
  force = 0;
  return;
 }

 public void FixedUpdate()
 {
  if (lives <= 0)
  return;
  if (Input.GetKey(KeyCode.LeftArrow))
  base.transform.Translate(Vector3.left * (float)moveSpeed * Time.deltaTime);
  if (Input.GetKey(KeyCode.RightArrow))
  base.transform.Translate(Vector3.right * (float)moveSpeed * Time.deltaTime);
  if (jumped)
  return;
  if (force == 0)
  return;
  base.rigidbody.AddRelativeForce(Vector3.up * (float)force);
  jumped = true;
  force = 0;
 }

 public void Update()
 {
  spheresgen = (spheresGenerator)Camera.mainCamera.GetComponent(typeof(spheresGenerator));
  if (!jumped && Time.timeScale > 0f && Input.GetKeyDown("space"))
  force = 20000;
 }

 public virtual void saveScores()
 {
  print("ur score is " + score);
  scores.Push(score);
  print("score in scores " + scores[scores.length - 1]);
  scores.Sort();
  scores.Reverse();
  highscores = new string[3];
  int i = 0;
  while (i < 3)
  { highscores[i] = scores[i].ToString();
   print("highscore" + i + " " + highscores[i]);
   print("scores" + i + " " + scores[i]);
   i++;
  }
  PlayerPrefsX.SetStringArray(name1, highscores);
 }

 public virtual void OnCollisionEnter(Collision collision)
 {
  if (collision.gameObject.tag == "AntiEnemy")
  { UnityEngine.Object.Destroy(collision.gameObject);
   GameObject[] objectsWithTag = GameObject.FindGameObjectsWithTag("Enemy");
   print("Enemies: " + objectsWithTag.Length);
   GameObject[] gameObjectArray1 = objectsWithTag;
   int index = 0;
   int length = gameObjectArray1.Length;
   while (index < length)
   {
    score++;
    UnityEngine.Object.Destroy(gameObjectArray1[index]);
    index++;
   }
  }
  if (collision.gameObject.tag == "PlusLive")
  { UnityEngine.Object.Destroy(collision.gameObject);
   lives++;
  }
  if (collision.gameObject.tag == "Star")
  { UnityEngine.Object.Destroy(collision.gameObject);
   score++;
  }
  if (collision.gameObject.tag == "SuperStar")
  { UnityEngine.Object.Destroy(collision.gameObject);
   score += 3;
  }
  if (collision.gameObject.tag == "Enemy")
  { UnityEngine.Object.Destroy(collision.gameObject);
   lives--;
  }
  if (!(collision.gameObject.tag == "Floor"))
  return;
  jumped = false;
 }

 public void OnGUI()
 {
  GUI.skin = playerNameskin;
  GUI.Label(new Rect(10f, 10f, 300f, 50f), "Player Name: ");
  GUI.skin = Variableskin;
  GUI.color = Color.yellow;
  GUI.Label(new Rect(120f, 10f, 300f, 50f), name1);
  GUI.skin = Scoreskin;
  GUI.Label(new Rect(10f, 40f, 300f, 50f), "Score: ");
  GUI.skin = Variableskin;
  GUI.Label(new Rect(60f, 40f, 300f, 50f), score.ToString());
  GUI.skin = Lifesskin;
  GUI.Label(new Rect(10f, 90f, 300f, 50f), "Lives: ");
  GUI.skin = Variableskin;
  GUI.Label(new Rect(60f, 90f, 300f, 50f), lives.ToString());
 }

 public void Main()
 {
 }
}
