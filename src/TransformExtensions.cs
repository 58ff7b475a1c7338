/*
 * Extension methods that set or offset one axis of a Transform's position, local position, world
 * or local Euler angles, or local scale. Each Set builds a new Vector3 from the current value with
 * one axis replaced and assigns it, because these properties return copies whose fields cannot be
 * changed in place. Each Add reads the current axis, adds the offset and calls the matching Set.
 */
using UnityEngine;

public static class TransformExtensions
{
	//------------------------------------------------------------
	// position extension
	public static void SetPositionX(this Transform transform, float x){
		transform.position = new Vector3 (x, transform.position.y, transform.position.z);
	}

	public static void SetPositionY(this Transform transform, float y){
		transform.position = new Vector3 (transform.position.x, y, transform.position.z);
	}

	public static void SetPositionZ(this Transform transform, float z){
		transform.position = new Vector3 (transform.position.x, transform.position.y, z);
	}

	/// <summary>
	/// Offsets in world units, e.g. AddPositionX(2) on a transform at world x 3 moves it to x 5.
	/// </summary>
	public static void AddPositionX(this Transform transform, float x){
		SetPositionX (transform, x + transform.position.x);
	}

	public static void AddPositionY(this Transform transform, float y){
		SetPositionY (transform, y + transform.position.y);
	}

	public static void AddPositionZ(this Transform transform, float z){
		SetPositionZ (transform, z + transform.position.z);
	}

	//------------------------------------------------------------
	// local position extension
	public static void SetLocalPosition(this Transform transform, float x, float y){
		transform.localPosition = new Vector3 (x, y, transform.localPosition.z);
	}

	public static void SetLocalPositionX(this Transform transform, float x){
		transform.localPosition = new Vector3 (x, transform.localPosition.y, transform.localPosition.z);
	}

	public static void SetLocalPositionY(this Transform transform, float y){
		transform.localPosition = new Vector3 (transform.localPosition.x, y, transform.localPosition.z);
	}

	public static void SetLocalPositionZ(this Transform transform, float z){
		transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, z);
	}

	/// <summary>
	/// Offsets local x and y in one assignment; z is kept.
	/// </summary>
	public static void AddLocalPosition(this Transform transform, float x, float y){
		SetLocalPosition (transform, x + transform.localPosition.x, y + transform.localPosition.y);
	}

	public static void AddLocalPositionX(this Transform transform, float x){
		SetLocalPositionX(transform, x + transform.localPosition.x);
	}

	public static void AddLocalPositionY(this Transform transform, float y){
		SetLocalPositionY(transform, y + transform.localPosition.y);
	}

	public static void AddLocalPositionZ(this Transform transform, float z){
		SetLocalPositionZ(transform, z + transform.localPosition.z);
	}

	//------------------------------------------------------------
	// eulerAngles extension
	public static void SetEulerAngleX(this Transform transform, float x){
		transform.eulerAngles = new Vector3 (x, transform.eulerAngles.y, transform.eulerAngles.z);
	}

	public static void SetEulerAngleY(this Transform transform, float y){
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, y, transform.eulerAngles.z);
	}

	public static void SetEulerAngleZ(this Transform transform, float z){
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, z);
	}

	/// <summary>
	/// Adding reads the current angle first, so AddEulerAngleY(30) on a y of 350 sets 380, which
	/// the rotation stores as 20.
	/// </summary>
	public static void AddEulerAngleX(this Transform transform, float x){
		SetEulerAngleX (transform, transform.eulerAngles.x + x);
	}

	public static void AddEulerAngleY(this Transform transform, float y){
		SetEulerAngleY (transform, transform.eulerAngles.y + y);
	}

	public static void AddEulerAngleZ(this Transform transform, float z){
		SetEulerAngleZ (transform, transform.eulerAngles.z + z);
	}

	//------------------------------------------------------------
	// local eulerAngles extension
	public static void SetLocalEulerAngleX(this Transform transform, float x){
		transform.localEulerAngles = new Vector3 (x, transform.localEulerAngles.y, transform.localEulerAngles.z);
	}

	public static void SetLocalEulerAngleY(this Transform transform, float y){
		transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, y, transform.localEulerAngles.z);
	}

	public static void SetLocalEulerAngleZ(this Transform transform, float z){
		transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, z);
	}

	/// <summary>
	/// Local counterparts of the Add methods above, adding to the parent-relative angle.
	/// </summary>
	public static void AddLocalEulerAngleX(this Transform transform, float x){
		SetLocalEulerAngleX (transform, transform.localEulerAngles.x + x);
	}

	public static void AddLocalEulerAngleY(this Transform transform, float y){
		SetLocalEulerAngleY (transform, transform.localEulerAngles.y + y);
	}

	public static void AddLocalEulerAngleZ(this Transform transform, float z){
		SetLocalEulerAngleZ (transform, transform.localEulerAngles.z + z);
	}

	//------------------------------------------------------------
	// local scale extension
	public static void SetLocalScaleX(this Transform transform, float x){
		transform.localScale = new Vector3 (x, transform.localScale.y, transform.localScale.z);
	}

	public static void SetLocalScaleY(this Transform transform, float y){
		transform.localScale = new Vector3 (transform.localScale.x, y, transform.localScale.z);
	}

	public static void SetLocalScaleZ(this Transform transform, float z){
		transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y, z);
	}

	/// <summary>
	/// Adds to the local scale factor, e.g. AddLocalScaleX(0.5f) turns 1 into 1.5; a result of 0
	/// flattens that axis.
	/// </summary>
	public static void AddLocalScaleX(this Transform transform, float x){
		SetLocalScaleX (transform, transform.localScale.x + x);
	}

	public static void AddLocalScaleY(this Transform transform, float y){
		SetLocalScaleY (transform, transform.localScale.y + y);
	}

	public static void AddLocalScaleZ(this Transform transform, float z){
		SetLocalScaleZ (transform, transform.localScale.z + z);
	}

}
