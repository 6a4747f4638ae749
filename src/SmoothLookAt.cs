/*
 * Turns its object toward a replaceable target on each LateUpdate.
 */
using UnityEngine;

public class SmoothLookAt : MonoBehaviour
{
	public Transform target;

	public void ChangeTarget(Transform newTarget)
	{
		target = newTarget;
	}

	void LateUpdate()
	{
		transform.LookAt(target);
	}
}
