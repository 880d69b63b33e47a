/*
 * Evaluates a cubic Bezier curve at even spacing along its length. The constructor samples the
 * curve into a cumulative arc-length table, and point uses that table to turn a 0–1 distance
 * fraction into the curve parameter.
 */
using UnityEngine;

public class LTBezier
{
	private Vector3 a;
	private Vector3 aa;
	private Vector3 bb;
	private Vector3 cc;

	private float len;

	private float[] arcLengths;
	public float length;
	
	public LTBezier( Vector3 a, Vector3 b, Vector3 c,
		Vector3 d, float precision )
	{
		this.a = a;
		// These are power-basis coefficients, so bezierPoint evaluates a + cc·t + bb·t² + aa·t³ by
		// Horner's rule.
		aa = -a + 3f*( b-c ) + d;
		bb = 3f*( a+c ) - 6f*b;
		cc = 3f*( b-a );
		
		len = (1f / precision);
		// For example, precision 0.1 gives len 10 and 11 entries, where entry i holds the
		// chord-summed length up to t = i·precision.
		arcLengths = new float[(int)len+1];
		arcLengths[0] = 0;
		
		Vector3 ov = a;
		Vector3 v;
		float clen = 0;
		for( int i = 1; i <= len; i++ ) {
			v = bezierPoint( i*precision );
			clen += (ov-v).magnitude;
			arcLengths[i] = clen;
			ov = v;
		}
		
		length = clen;
	}
	
	private float map( float u )
	{
		// A binary search finds the first entry not below the target, steps back one so the target
		// lies between index and index+1, and interpolates linearly between them.
		float targetLength = u * arcLengths[ (int)len ];
		int low = 0;
		int high = (int)len;
		int index = 0;
		while( low < high ) {
			index = low + (int)( ( high - low ) / 2f );
			if( arcLengths[index] < targetLength ) {
				low = index + 1;
			}
			else {
				high = index;
			}
		}
		if( arcLengths[index] > targetLength ) {
			index--;
		}
        if (index < 0) { index = 0; }
		return ((float)index + ( targetLength - arcLengths[index] ) / ( arcLengths[index+1] - arcLengths[index] )) / len;
	}

	private Vector3 bezierPoint(float t){
		return ( ( aa * t + bb ) * t + cc ) * t + a;
	}
	
	public Vector3 point( float t )
	{
		// map 0-1 u to t
		return bezierPoint( map( t ) );
	}
}
