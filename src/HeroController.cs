/*
 * Moves the hero, jumps, counts pickups and hits, and keeps the player's top three scores. Update
 * only asks for a jump. FixedUpdate applies the jump as a force and sets jumped, and touching the
 * Floor clears jumped again. Lives and score are static, so they stay the same across scenes.
 * saveScores merges the current score with the stored high scores under the player's name.
 */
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
 public string playerName;
 public string[] highscores;
 public UnityScript.Lang.Array scores;

 public HeroController()
 {
  scores = new UnityScript.Lang.Array();
 }

 public void Start()
 {
  moveSpeed = 15;
  spheresGenerator generator = (spheresGenerator)Camera.mainCamera.GetComponent("spheresGenerator");
  // Lives and score are reset only on level 1, so later levels continue the totals from earlier
  // ones.
  if (generator.level == 1)
  { lives = 3;
   score = 0;
  }
  playerName = PlayerprofileScript.user;
  highscores = PlayerPrefsX.GetStringArray(playerName);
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
 }

 public void FixedUpdate()
 {
  // With no lives left, moving and jumping both stop.
  if (lives <= 0)
  return;
  if (Input.GetKey(KeyCode.LeftArrow))
  transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
  if (Input.GetKey(KeyCode.RightArrow))
  transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
  // The force is applied once and then set back to zero. Until a Floor collision clears jumped,
  // Update cannot ask for another jump.
  if (force == 0)
  return;
  rigidbody.AddRelativeForce(Vector3.up * force);
  jumped = true;
  force = 0;
 }

 public void Update()
 {
  spheresgen = (spheresGenerator)Camera.mainCamera.GetComponent(typeof(spheresGenerator));
  // Checking Time.timeScale > 0 means space does nothing while time is stopped.
  if (!jumped && Time.timeScale > 0f && Input.GetKeyDown("space"))
  force = 20000;
 }

 public virtual void saveScores()
 {
  print("ur score is " + score);
  scores.Push(score);
  print("score in scores " + scores[scores.length - 1]);
  // Sort followed by Reverse leaves the scores in descending order, so the first three are the
  // best; stored 5, 2, 0 plus a new 4 give 5, 4, 2.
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
  PlayerPrefsX.SetStringArray(playerName, highscores);
 }

 public virtual void OnCollisionEnter(Collision collision)
 {
  if (collision.gameObject.tag == "AntiEnemy")
  { Destroy(collision.gameObject);
   // An AntiEnemy pickup destroys every object tagged Enemy in the scene and scores one point for
   // each.
   GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
   print("Enemies: " + enemies.Length);
   foreach (GameObject enemy in enemies)
   {
    score++;
    Destroy(enemy);
   }
  }
  if (collision.gameObject.tag == "PlusLive")
  { Destroy(collision.gameObject);
   lives++;
  }
  if (collision.gameObject.tag == "Star")
  { Destroy(collision.gameObject);
   score++;
  }
  if (collision.gameObject.tag == "SuperStar")
  { Destroy(collision.gameObject);
   score += 3;
  }
  if (collision.gameObject.tag == "Enemy")
  { Destroy(collision.gameObject);
   lives--;
  }
  // Only a Floor contact lets the hero jump again.
  if (!(collision.gameObject.tag == "Floor"))
  return;
  jumped = false;
 }

 public void OnGUI()
 {
  GUI.skin = playerNameskin;
  GUI.Label(new Rect(10f, 10f, 300f, 50f), "Player Name: ");
  GUI.skin = Variableskin;
  // GUI.color is not reset after this, so the labels after it are also drawn in yellow.
  GUI.color = Color.yellow;
  GUI.Label(new Rect(120f, 10f, 300f, 50f), playerName);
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
