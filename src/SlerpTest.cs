/*
 * Test script that spawns a coin once a second, moving along a quadratic Bezier curve from From to
 * To. Creat builds a random control point by rotating the From-to-To direction by a random angle
 * and scaling it to a random length. It then lays lineObj's children along that direction and
 * hands the three points to the coin's testMover. CulcCurve evaluates the same curve from loose
 * coordinates or from vectors.
 */
using UnityEngine;
using System.Collections;

public class SlerpTest : MonoBehaviour
{
	public GameObject From;
	public GameObject To;

	public GameObject coin;
	
	public GameObject parent;
	public GameObject lineObj;
	public GameObject line2Obj;

	public GameObject controlerObj;
	
	// Use this for initialization
	void Start ()
	{
		// The coroutine loops for as long as the object stays active.
		StartCoroutine( test() );
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public IEnumerator test()
	{
		while(true)
		{
			Creat();
			yield return new WaitForSeconds(1);
		}
	}

	public void Creat()
	{
		Vector3 from = From.transform.localPosition;
		Vector3 to = To.transform.localPosition;

		// Angle in degrees about the z axis, so the curve bends in the XY plane.
		float angle = Random.Range(-180f,180f);
		float value = Random.Range( 0.0f, 1.0f );
			float length = Random.Range(400f,500f);
		
		// value is removed again by normalized, and when it is 0 the vector is zero and control
		// equals from. Example: from (0,0), to (100,0), angle 90, length 400 gives control
		// (0,400).
		Vector3 control = from + Quaternion.Euler( new Vector3(
				0,
				0, angle ) )
				* ( ( to - from ) *value ).normalized * length;

		Vector3 direction = Quaternion.Euler( new Vector3(
				0,
				0, angle ) )
				* ( ( to - from ) *value ).normalized;
		
		for( int i = 0;i < lineObj.transform.childCount;i++ )
		{
			// Child i sits at fraction i/childCount of length along direction; with 10 children
			// and length 400 the spacing is 40, starting at from.
			float x = from.x + ( direction * ( length /lineObj.transform.childCount* i ) ).x;
			float y = from.y + ( direction * ( length /lineObj.transform.childCount* i ) ).y;
			lineObj.transform.GetChild( i ).transform.SetLocalPosition( x,y );
		}
		
		GameObject coinObj = NGUITools.AddChild( parent, coin );
		coinObj.GetComponent<testMover>().Init( from, to, control,length);
		controlerObj.transform.SetLocalPosition( control.x,control.y );
	}

	public Vector3 CulcCurve( float time,float x1,float y1,float x2,float y2, float x3,float y3 )
	{
		float mt = 1-time;
		// Quadratic Bezier (1-t)^2·P1 + 2t(1-t)·P2 + t^2·P3, with z dropped. Example: P1 (0,0), P2
		// (0,400), P3 (100,0) at t = 0.5 gives (25,200).
		float xf = time * time * x3 + 2 * time * mt * x2 + mt * mt * x1;
		float yf = time * time * y3 + 2 * time * mt * y2 + mt * mt * y1;
		
		return new Vector3( xf ,yf);
	}

	public Vector3 CulcCurve( float time, Vector3 from,Vector3 control,Vector3 to )
	{
		float mt = 1-time;
		float xf = time * time * to.x + 2 * time * mt * control.x + mt * mt * from.x;
		float yf = time * time * to.y + 2 * time * mt * control.y + mt * mt * from.y;
		
		return new Vector3( xf ,yf);
	}
}
