/*
 * Plain data holder of public fields with no behaviour of its own.
 */
using Vector3 = UnityEngine.Vector3;

public class CallPlayerPO
{
	public int _id;

	public int _count;

	public int _target;
	
	public float _radius;
	
	public Vector3 _position;
	
	public Vector3 _dirtion;
}
