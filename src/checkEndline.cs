/*
 * Destroys the object that entered c2d if it is tagged view.
 */
using UnityEngine;

public class checkEndline : MonoBehaviour {

	public CollisionCheck2D_ c2d;
	
	
	
	public void des()
	{
		if(c2d.getEnter().gameObject.tag=="view")
		{
			Destroy(c2d.getEnter().gameObject);
		}
	}
}
