/*
 * Glides the camera toward one of five fixed points set by the menu methods, easing x and y each
 * frame with SmoothDamp while z stays unchanged.
 */
using UnityEngine;

[System.Serializable]
public class move_camera : MonoBehaviour
{	
	/// <summary>
	/// Roughly how many seconds SmoothDamp takes to reach the target; smaller values move faster.
	/// </summary>
	public float smoothTime = 0.3f;
 
	private int target_x;
	private int target_y;

	private Transform thisTransform;
	/// <summary>
	/// Current speed on each axis, kept between frames as SmoothDamp requires.
	/// </summary>
	private Vector2 velocity;

	public void Start ()
	{
		thisTransform = transform;
	}

	public void reset () {
		target_x = 0;
		target_y = 0;
	}

	public void send () {
		target_x = -14;
		target_y = -5;
	}

	/// <summary>
	/// Unlike Unity's Start above, which the engine calls, this method only sets a target.
	/// </summary>
	public void start () {
		target_x = 14;
		target_y = -5;
	}

	public void how_to_play () {
		target_x = 14;
		target_y = 5;
	}

	public void level_up () {
		target_x = -14;
		target_y = 5;
	}

	public void Update ()
	{
		
		float newPositionX = Mathf.SmoothDamp(thisTransform.position.x, target_x, ref velocity.x, smoothTime);
		Vector3 positionX = thisTransform.position;
		positionX.x = newPositionX;
		thisTransform.position = positionX;

		float newPositionY = Mathf.SmoothDamp(thisTransform.position.y, target_y, ref velocity.y, smoothTime);
		Vector3 positionY = thisTransform.position;
		positionY.y = newPositionY;
		thisTransform.position = positionY;
	}
 
}
