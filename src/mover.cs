using UnityEngine;

/// <summary>
/// Flies a bullet along textpro's arc, without the aim line. Start_now works the flight out at once;
/// time_foc is NaN when no arc reaches the target. At the end the bullet is left to fall.
/// </summary>
public class mover : MonoBehaviour {
	public float g;
	public float radius;
	public float deltra_rang;
	public Vector3 myVector_;
	public float time_foc;

	private float Ang;
	private float u;
	private bool start=false;
	private float time_=0;
	private Vector2 PostionStart;

	public void Start_now()
	{
		PostionStart=transform.position;
		Ang=180-radius;
		float Sx=myVector_.x-PostionStart.x+deltra_rang;
		float Sy=myVector_.y-PostionStart.y;
		time_foc=Mathf.Sqrt(2*(Sy-Sx*Mathf.Tan(Ang*Mathf.PI/180))/g);
		u=Sx/(time_foc*Mathf.Cos(Ang*Mathf.PI/180));
		start=true;
	}

	void Update () {
		if(start==true)
		{
			time_+=Time.deltaTime;
			if(time_<=time_foc)
			{
				Vector3 posme=transform.position;
				posme.x=PostionStart.x+u*Mathf.Cos(Ang*Mathf.PI/180)*time_;
				posme.y=PostionStart.y+u*Mathf.Sin(Ang*Mathf.PI/180)*time_+0.5f*g*Mathf.Pow(time_,2);
				transform.position=posme;
			}else
			{
				start=false;
				if(gameObject.rigidbody2D!=null)
				{
					gameObject.rigidbody2D.gravityScale=1;
				}
			}
		}
	}
}
