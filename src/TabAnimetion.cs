using UnityEngine;

public class TabAnimetion : MonoBehaviour
{
	public UISprite barObj;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
	
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
	
	}

	/// <summary>
	/// Bars the depth forward.
	/// </summary>
	public void BarDepthForWard()
	{
		// The bar goes to depth 34 in front and 18 behind. These only mean something next to the
		// other widgets' depths.
		barObj.depth = 34;
	}

	/// <summary>
	/// Bars the depth back.
	/// </summary>
	public void BarDepthBack()
	{
		barObj.depth = 18;
	}
}
