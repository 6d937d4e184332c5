/*
 * Draws a target arrow over this object in immediate-mode GUI when the object is on screen. When
 * it is off screen or behind the camera, the arrow is placed on a frame near the screen edge
 * instead. Drawing stops once animalCollided passes true.
 */
using UnityEngine;

public class AnimalPointer : MonoBehaviour {

	public Texture targetArrow;
	public Camera cam;
	public GameObject camObject;

	public float angle;
	private Vector2 pivot;
	private Vector3 screenPos;
	private bool collisionCheck = false;
	private Rect rect2;
	private Rect rect;

	// Use this for initialization
	void Start () {
	
	}

	void OnGUI()
	{
		if(!camObject.activeSelf)
			return;
		if(collisionCheck)
			return;
		
		if(this.gameObject != null)
		{
			screenPos = cam.WorldToScreenPoint(transform.position);
			if(screenPos.z > 0 && screenPos.x > 0 && screenPos.x < Screen.width && screenPos.y > 0 && screenPos.y < Screen.height)
			{
				// GUI y runs down from the top, so the screen y is flipped and the arrow is raised
				// 50 pixels.
				rect = new Rect(screenPos.x, Screen.height- screenPos.y-50, 30, 30);
				pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
				GUI.DrawTexture(rect, targetArrow);
			}
			else
			{			
				if(screenPos.z < 0)
					screenPos*=-1;
				Vector3 screenCenter = new Vector3(Screen.width, Screen.height, 0)/2;
				screenPos -= screenCenter;
			
				float angle = Mathf.Atan2(screenPos.y, screenPos.x);
				angle -= 90*Mathf.Deg2Rad;

				float cos = Mathf.Cos(angle);
				float sin = -Mathf.Sin(angle);				
				
				screenPos = screenCenter + new Vector3(sin * 150, cos * 150, 0);

				// After the 90-degree shift, cos holds the direction's y and sin holds its x, so m
				// is the slope y/x. Example on an 800x600 screen: the bounds are (360, 270), and a
				// target straight up gives x = 270/m = 0, which lands at (400, 570).
				float m = cos / sin;
				Vector3 screenBounds = screenCenter * 0.9f;

				if(cos > 0)
				{
					screenPos = new Vector3(screenBounds.y/m, screenBounds.y, 0);
				}
				else
				{
					screenPos = new Vector3(-screenBounds.y/m, -screenBounds.y, 0);
				}

				// A point beyond the side bounds is pulled back onto the side edge along the same
				// slope.
				if(screenPos.x > screenBounds.x)
				{
					screenPos = new Vector3(screenBounds.x, screenBounds.x*m, 0);
				}
				else if(screenPos.x < -screenBounds.x)
				{
					screenPos = new Vector3(-screenBounds.x, -screenBounds.x*m, 0);
				}

				screenPos += screenCenter;
				
				rect2 = new Rect(screenPos.x, Screen.height- screenPos.y, 30, 30);
				pivot = new Vector2(rect2.xMin + rect2.width * 0.5f, rect2.yMin + rect2.height * 0.5f);
				GUI.DrawTexture(rect2, targetArrow);
			}
		}		
	}
	
	void animalCollided(bool collided)
	{
		collisionCheck = collided;
	}
}
