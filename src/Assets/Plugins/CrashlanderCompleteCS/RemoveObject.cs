/*
 * Destroys its game object timeOut seconds after Awake, first detaching child transforms when
 * detachChildren is set so the children survive.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class RemoveObject : MonoBehaviour
{
	public float timeOut;

	public bool detachChildren;

	public RemoveObject ()
	{
		timeOut = 1.0F;
	}

	public virtual void Awake ()
	{
		// Schedules DestroyNow by its method name, so renaming that method silently stops the
		// destruction.
		Invoke("DestroyNow", timeOut);
	}

	public virtual void DestroyNow ()
	{
		if(detachChildren)
		{
			transform.DetachChildren();
		}
		UnityEngine.Object.DestroyObject(gameObject);
	}

	public virtual void Main () {}
}
