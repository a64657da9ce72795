/*
 * Draws a projectile arc in a LineRenderer from this object to myVector_ (the target's position
 * when target is set), then can fly the object along that arc. Start_nowGuide sets the launch
 * angle and gravity and turns on the guide. While no flight runs, Update recomputes the flight
 * time and launch speed and samples countLine points. Start_now flies the object with the same
 * formulas until the flight time passes, then EndFlight restores gravity.
 */
using UnityEngine;

public class textpro : MonoBehaviour {
	
	
	public GameObject target;

	public Vector3 myVector_;
	
	
	public float g;
	public float radius;
	public float deltra_rang;
	
	
	private Vector3 posme;
	
	
	
	private float move_horizontal;
	private float move_vertical;
	
	
	 float Sx;
	 float Sy ;
	
	
	 float Ang ;
	 float time_foc;
	
     float u ;
	
	
	private bool start=false;
	private bool startGuide=false;
	private float time_=0;
	
	private Vector2 PostionStart;
	public int countLine;
	
	public void Start_nowGuide () {
		
		// The LineRenderer needs at least this many positions, because SetPosition writes indices
		// 0 to 19.
		countLine=20;
		
		// Launch angle in degrees. For example, radius 45 gives 135, where tan is -1 and cos is
		// about -0.707.
		Ang = 180-radius;
		
		 // Negates g on each call, so the S key flips its sign again.
		 g = -g;
		
		
		startGuide=true;
	}
	
	
	
	public void Start_now()
	{
		time_=0;
		start=true;
	}
	void Start () {
		
		Start_nowGuide();
	}
	
	// Update is called once per frame
	void Update () {
		
		// The guide waits while the object flies, so the flight keeps the arc it started on.
		if(startGuide==true&&start==false)
		{
			
		PostionStart.x=gameObject.transform.position.x;
		PostionStart.y=gameObject.transform.position.y;
		if(target!=null)
		{
		myVector_=target.transform.position;
		}
		
		 Sx = myVector_.x - gameObject.transform.position.x+deltra_rang;
		 Sy = myVector_.y - gameObject.transform.position.y;
		
		
		 // Solves y = Sx·tan(Ang) + ½g·t² for t. For example, with Sx -10, Sy 0, Ang 135 and g
		 // -9.8, this gives sqrt(2·(-10)/-9.8) ≈ 1.43.
		 time_foc = Mathf.Sqrt(2 * (Sy - Sx * Mathf.Tan(Ang * Mathf.PI / 180)) / g);
		
      // Launch speed that covers Sx in that time. With the numbers above, -10 / (1.43 · -0.707) ≈
      // 9.9.
      u = Sx / (time_foc * Mathf.Cos(Ang * Mathf.PI / 180));
		
		for(int i=0;i< countLine;i++)
		{
			// Points are spaced evenly in x from 0 to Sx, so the last one lands on the target.
			float x_pos=i * Sx / (countLine - 1);
			float time_cout= x_pos / (u * Mathf.Cos(Ang * Mathf.PI / 180));

			float y_pos=u * Mathf.Sin(Ang * Mathf.PI / 180) * time_cout
				+0.5f*g * Mathf.Pow(time_cout, 2);
			
			Vector3 set = new Vector3 ( PostionStart.x + x_pos,
				                                  PostionStart.y + y_pos,0) ;
			gameObject.GetComponent<LineRenderer>().SetPosition( i, set);
			
		}
		
		}
		
		
		if(start==true)
		{
			// Real elapsed time drives the same equations, so the object follows the drawn arc.
			time_+=Time.deltaTime;
			
			if(time_<=time_foc)
			{
		move_horizontal=u*Mathf.Cos(Ang * Mathf.PI / 180)*time_;
			
			posme=gameObject.transform.position;
			
			posme.x=PostionStart.x + move_horizontal;
		move_vertical=u*Mathf.Sin(Ang * Mathf.PI / 180)*time_ + 0.5f*g*Mathf.Pow(time_,2);
			
			posme.y=PostionStart.y + move_vertical;
			
			transform.position=posme;
			
			}else
			{
				// Reached once time_ passes time_foc, and it also clears start so the guide
				// resumes.
				EndFlight();
			
			}
		}
		
		
		
		// Keyboard shortcuts: A starts the flight and S re-runs the guide setup.
		if(Input.GetKeyDown(KeyCode.A))
		{
			Start_now();
		}
		
		if(Input.GetKeyDown(KeyCode.S))
		{
			Start_nowGuide();
		}
		
		
	}
	
	private void EndFlight()
	{
		start=false;
		if(gameObject.rigidbody2D!=null)
		{
			gameObject.rigidbody2D.gravityScale=1;
		}
		
	}
	
	
}
