using UnityEngine;

public class ProductionTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnPushStartAlert( ProductionManager.ALERT type )
	{
		ProductionManager.Instance.StartAlert( type );
	}

	public void OnWhiteOut()
	{
		ProductionManager.Instance.StartWhiteFade( false );
	}

	/// <summary>
	/// Resets the time scale to 1 after starting the fade-in.
	/// </summary>
	public void OnWhiteIn()
	{
		ProductionManager.Instance.StartWhiteFade( true );
		Time.timeScale = 1;
	}
}
