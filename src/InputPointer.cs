/*
 * Gives one pointer API for mouse and touch: on mobile with at least one touch it uses the first
 * touch, otherwise the mouse position and left button.
 */
using UnityEngine;

public class InputPointer
{
	public static Vector2 position
	{
		get
		{
			if(Application.isMobilePlatform && Input.touchCount > 0)
			{
				return Input.GetTouch(0).position;
			}
			return (Vector2)Input.mousePosition;
		}
	}
	
	public static bool pressing
	{
		get
		{
			if(Application.isMobilePlatform && Input.touchCount > 0)
			{
				TouchPhase phase = Input.GetTouch(0).phase;
				// Began counts as pressing, so the frame that reports down also reports pressing,
				// as GetMouseButton does on the press frame.
				return phase == TouchPhase.Stationary || phase == TouchPhase.Moved || phase == TouchPhase.Began;
			}
			return Input.GetMouseButton(0);
		}
	}
	
	public static bool down
	{
		get
		{
			if(Application.isMobilePlatform && Input.touchCount > 0)
			{
				return Input.GetTouch(0).phase == TouchPhase.Began;
			}
			return Input.GetMouseButtonDown(0);
		}
	}
	
	public static bool up
	{
		get
		{
			if(Application.isMobilePlatform && Input.touchCount > 0)
			{
				return Input.GetTouch(0).phase == TouchPhase.Ended;
			}
			return Input.GetMouseButtonUp(0);
		}
	}
}
