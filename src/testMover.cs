/*
 * Moves its object along a quadratic Bezier curve from from through control to to, then destroys
 * it; SlerpTest calls Init right after spawning it. counter is the curve parameter and grows by
 * Time.deltaTime times a random speed of 1 to 2. A trip therefore lasts between half a second and
 * one second.
 */
using UnityEngine;

public class testMover : MonoBehaviour
{
	private Vector3 from;
	private Vector3 to;
	private Vector3 control;

	private float counter;

	private float speed;
	public void Init( Vector3 from,Vector3 to, Vector3 control,float length )
	{
		this.from = from;
		this.to = to;
		this.control = control;
		counter = 0;
		// Places the object at the start point at once so it does not appear at its prefab
		// position for a frame.
		transform.SetLocalPosition( this.from.x, this.from.y );
		speed = Random.Range(1.0f,2.0f);
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Destruction happens on the frame after counter passes 1.
		if(counter > 1)
		{
			Destroy( gameObject );
		}
		
		if( counter < 1 )
		{	
			counter += Time.deltaTime*speed;
			Vector3 pos = CulcCurve(counter,from,control,to);
			transform.SetLocalPosition(pos.x,pos.y);
		}
	}

	/// <summary>
	/// ベジェ曲線 ３点
	/// </summary>
	/// <param name="time">0～1</param>
	/// <param name="from">始点</param>
	/// <param name="control">制御点</param>
	/// <param name="to">終点</param>
	public Vector3 CulcCurve( float time, Vector3 from,Vector3 control,Vector3 to )
	{
		float mt = 1-time;
		// Same formula as SlerpTest.CulcCurve; time 0 gives from, and time 1 gives to.
		float xf = time * time * to.x + 2 * time * mt * control.x + mt * mt * from.x;
		float yf = time * time * to.y + 2 * time * mt * control.y + mt * mt * from.y;
		
		return new Vector3( xf ,yf);
	}
}
