/*
 * Spawns falling rigidbody prefabs on a fixed timer: Start schedules generateSphere, which draws a
 * random number and, per level, picks an enemy, star, superstar, anti-bomb or extra-life prefab.
 * Each prefab appears just below the top edge of the main camera's view. Extra-life and anti-bomb
 * prefabs spawn only while no object with their tag exists. In levels 1 and 2, enemies and stars
 * also require numberOfSpheres to be below maxNumberOfSpheres.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class spheresGenerator : MonoBehaviour
{
	public Rigidbody star;
	
	public Rigidbody enemy;
	public Rigidbody slow;
	public Rigidbody superstar;
	
	public float delay;
		
	public int level;
	public int type;
	
	public bool Slowbool;
	
	public int maxNumberOfSpheres;
	public int numberOfSpheres;
	
	public Rigidbody antiBomb;
	
	public HeroController heroController;
	
	public Rigidbody livePower;
	
	/// <summary>
	/// Level values other than 1, 2 or 3 match no branch, so nothing spawns.
	/// </summary>
	public void generateSphere()
	{
		// World y of the screen's top edge; every spawn uses top - 1 at z = 5.
		var top = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;
		var left = Camera.main.ScreenToWorldPoint(new Vector3(10, 0, 0)).x;
		var right = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width - 10, 0, 0)).x;
		
		
		// The integer overload excludes its upper bound, so x is a whole number from -15 to 3.
		var x = Random.Range(-15, 4);				
				
		var sphereChance = 0;
		
		
		if(level == 1)
		{
			// Values 0 to 9: 1 or 2 gives an enemy (20%), 7 tries an extra life, and the other
			// seven values give a star.
			sphereChance = Random.Range(0, 10);
			if(sphereChance == 1 || sphereChance == 2)
			{	
				if(numberOfSpheres < maxNumberOfSpheres)
				{
					var clone = Instantiate(enemy, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
				}
			}
			else if(sphereChance == 7)
			{	
				// When an extra life is already present, this roll spawns nothing.
				if(GameObject.FindGameObjectsWithTag("PlusLive").Length < 1)
				{
					Instantiate(livePower, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
				}
			}			
			else
			{
				if(numberOfSpheres < maxNumberOfSpheres)
				{
					var newClone = Instantiate(star, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
				}
			}
		}
		
		if(level == 2)
		{	
			sphereChance = Random.Range(0, 10);
			
			// Out of 0 to 9, values 1, 2 and 4 give enemies (30%), 3 a superstar, 5 an anti-bomb
			// and 7 an extra life, with stars for 0, 6, 8 and 9.
			switch(sphereChance)
			{
				case 1:
				case 2:
				case 4:
					if(numberOfSpheres < maxNumberOfSpheres)
					{
						var enemyClone = Instantiate(enemy, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
					}
					break;
				case 3:
					
					// Superstars skip the numberOfSpheres cap.
					var superstarclone = Instantiate(superstar, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
					
					break;
				case 5:
					// When an anti-bomb already exists, this roll falls back to a capped star.
					if(GameObject.FindGameObjectsWithTag("AntiEnemy").Length < 1)
					{
						Instantiate(antiBomb, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
					}
					else if(numberOfSpheres < maxNumberOfSpheres)
					{
						Instantiate(star, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
					}
					break;
				case 7:
					if(GameObject.FindGameObjectsWithTag("PlusLive").Length < 1)
					{
						Instantiate(livePower, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
					}
					else if(numberOfSpheres < maxNumberOfSpheres)
					{
						Instantiate(star, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
					}
					break;
				default:
					
					if(numberOfSpheres < maxNumberOfSpheres)
					{
						var starClone = Instantiate(star, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
					}
					
					break;
			}	
		}
		
		if(level == 3)
		{			
			// Range widens to 0 to 10, and none of this level's spawns check the cap.
			sphereChance = Random.Range(0, 11);
			
			switch(sphereChance)
			{
				// Five of eleven values spawn enemies, so about 45% of rolls.
				case 1:
				case 2:
				case 3:
				case 6:
				case 8:
										
					try
					{
						heroController = (HeroController)this.GetComponent("HeroController");
					
						// With Slowbool set, drag 10 plus a small push of 2 makes the enemy fall
						// slowly. Otherwise, zero drag and a force of 1000 send it down fast.
						if(Slowbool)
						{
							var slowClone = (Rigidbody)Instantiate(enemy, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
							
							print("Slowed");
							
							slowClone.drag = 10.0f;
							slowClone.AddForce(Vector3.down * 2.0f);
						}
						else
						{
							var normalClone = (Rigidbody)Instantiate(enemy, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
							normalClone.drag = 0;
							normalClone.AddForce(Vector3.down * 1000.0f);
						}
					}
					catch(Exception ex)
					{	
						// A failed lookup or cast is only printed, so the spawn for that tick is
						// lost.
						print(ex.Message);
					}
					
					break;
				case 4:
					var superclone = Instantiate(superstar, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
					break;
				case 5:
					if(GameObject.FindGameObjectsWithTag("AntiEnemy").Length < 1)
					{
						Instantiate(antiBomb, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
					}
					else
					{
						Instantiate(star, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
					}
					break;
				case 7:
					if(GameObject.FindGameObjectsWithTag("PlusLive").Length < 1)
					{
						var livePowerClone = Instantiate(livePower, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
					}
					else
					{
						Instantiate(star, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
					}
					break;
				// Values 0, 9 and 10 land here.
				default:
					var starClone = Instantiate(star, new Vector3(x, top - 1.0f, 5), Quaternion.identity);
					break;
			}	
		}
	}
	
	public void Start ()
	{
		// The method is found by its string name, so renaming generateSphere stops spawning. The
		// first call comes after delay seconds, then one every delay seconds.
		InvokeRepeating("generateSphere", delay, delay);
	}

	
	public void Update ()
	{
		
	}
	
	public void OnGUI ()
	{
		
	}
}
