/*
 * Spawns the level's objects. Update runs two 5 second timers. When a timer runs out, a coin flip
 * decides whether a cloud or a noke appears at GenPostion's x, at a random height, drifting left
 * with random speed, and it is destroyed after 200 seconds. The public methods spawn a bottle (35%
 * chance), a man parented to a given transform, or an enemy ship that tweens from GenPostion to a
 * random x between the two RangPostionGen points. The prefab arrays are read by index, so they
 * must not be empty where they are used.
 */
using UnityEngine;
using System;

public class genaration_ : MonoBehaviour {

	
	
	public GameObject[] ListEnemy_prefabs;
	
	public GameObject[] ListItem_prefabs;
	
	public GameObject[] ListMan_prefabs;
	
	public GameObject bullet_prefabs;
	public GameObject boomExp_prefabs;
	
	
	public GameObject SphExp_prefabs;
	public GameObject bottle_prefabs;
	public GameObject Coin_prefabs;
	public GameObject[] Clound_prefabs;
	public GameObject Noke_prefabs;
	
	public GameObject friends_post;
	public GameObject[] View_prefabs;
	
	
	public Transform GenPostion;
	public Transform[] RangPostionGen;
	
	
	/// <summary>
	/// Each timer counts up to 5 seconds and then resets. With a 50% spawn chance, that averages
	/// one object per 10 seconds.
	/// </summary>
	private float timeClound=0f;
	private float timeNoke=0;
	private float maxtimeClound = 5;
	private float maxtimeNoke = 5;
	
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if(timeClound<maxtimeClound)
		{
			timeClound+=Time.deltaTime;
		}
		else
		{
			timeClound=0;
			
			if(UnityEngine.Random.Range(0,100)<50)
			{
			  	Vector3 pos=GenPostion.position;
				// Clouds spawn at heights 10 to 30, with x and z taken from GenPostion.
				pos.y=UnityEngine.Random.Range(10f,30f);
				int x=UnityEngine.Random.Range(0,Clound_prefabs.Length);
			  	GameObject clo=Instantiate(Clound_prefabs[x],pos, Quaternion.identity) as  GameObject;
				
				Vector3 scale=clo.transform.localScale;
				
				// Scales the prefab by 0.5 to 1.5, and half the time negates x to mirror the
				// cloud.
				scale*=UnityEngine.Random.Range(0.5f,1.5f);
				
				if(UnityEngine.Random.Range(0,2)==0)
				{
					scale.x=scale.x*-1;
				}
				
				clo.transform.localScale=scale;
				
				clo.GetComponent<ObjbackMove_>().speed=UnityEngine.Random.Range(0.2f,2f);
					
			     clo.GetComponent<ObjbackMove_>().Dir=-Vector3.right;
				Destroy(clo, 200);
			}
		}
		
		if(timeNoke<maxtimeNoke)
		{
			timeNoke+=Time.deltaTime;
		}
		else
		{
			timeNoke=0;
			if(UnityEngine.Random.Range(0,100)<50)
			{
				
			  	Vector3 pos=GenPostion.position;
				pos.y=UnityEngine.Random.Range(10f,20f);
			  	GameObject Nok=Instantiate(Noke_prefabs,pos, Quaternion.identity) as  GameObject;
				Nok.name="noke";
				Nok.GetComponent<ObjbackMove_>().speed=UnityEngine.Random.Range(1.5f,4f);
			  	Nok.GetComponent<ObjbackMove_>().Dir=-Vector3.right;
				// Each noke spins at its own rate, taking 4 to 8 seconds per tween cycle.
				Nok.GetComponent<TweenRotation>().duration=UnityEngine.Random.Range(4f,8f);
				Destroy(Nok, 200);
				
				
			}
		}
		
		
	}
	
	
	
	public void GenBottle(Vector3 post)
	{
		if(UnityEngine.Random.Range(0,100)<35)
		{
			// Keeps the given x and z but uses the spawn height.
			post.y=GenPostion.position.y;
		  	GameObject Btl=Instantiate(bottle_prefabs,post, Quaternion.identity) as  GameObject;
			Destroy(Btl, 200);
		}
	}
	
	
	
	public GameObject Man(Transform post)
	{
		
			int index=UnityEngine.Random.Range(0,ListMan_prefabs.Length);
		
		  	GameObject man=Instantiate(ListMan_prefabs[index],post.position, Quaternion.identity) as  GameObject;
				
			// Parented to post, so the man follows it.
			man.transform.parent=post;
				
			// The int overload gives an animation speed of 2 to 7.
			man.GetComponent<SpriteAnimation_>().speed=UnityEngine.Random.Range(2,8);
			
			return man;
		
	}
	
	
	
	public GameObject GenShip(int index)
	{
		
		  	GameObject enemy=Instantiate(ListEnemy_prefabs[index],GenPostion.position, Quaternion.identity) as  GameObject;

					Vector3 post=GenPostion.position;

		   	// Only x is randomised, so the ship slides sideways at GenPostion's height and depth.
		   	post.x=UnityEngine.Random.Range(RangPostionGen[0].position.x,RangPostionGen[1].position.x);
				
				TweenPosition tp=enemy.GetComponent<TweenPosition>();

						tp.from=GenPostion.position;
						tp.to=post;
						tp.enabled=true;

			return enemy;
		
	}
    
}
