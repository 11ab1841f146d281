// A small working replacement for the SingleJoystick asset: a drag's offset from the stick's
// centre, over the stick's radius and at most length 1, is the input direction.
using System;
using UnityEngine;

public class SingleJoystick : MonoBehaviour
{
	public float radius = 100f;
	private Vector3 inputDirection;

	public void OnDrag(Vector2 offset)
	{
		float length = Math.Max(radius, (float)Math.Sqrt(offset.x * offset.x + offset.y * offset.y));
		inputDirection = new Vector3(offset.x / length, offset.y / length, 0);
	}

	public Vector3 GetInputDirection() { return inputDirection; }

	public void reset() { inputDirection = new Vector3(0, 0, 0); }
}
