/*
 * Late in each frame, turns this object part of the way toward facing target, and does nothing
 * while target is unset.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class SmoothLookAt : MonoBehaviour
{
	public Transform target;

	public float damping;

	public SmoothLookAt ()
	{
		damping = 6.0F;
	}

	public virtual void LateUpdate ()
	{
		if(target)
		{
			Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
			// Each frame covers deltaTime × damping of the remaining turn, for example 0.02 × 6 =
			// 0.12.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		}
	}

	public virtual void Main () {}
}
