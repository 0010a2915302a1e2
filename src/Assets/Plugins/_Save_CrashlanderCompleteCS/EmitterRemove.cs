/*
 * Destroys its own game object on the first frame in which Xscript.engineRuns is false; it looks
 * up Xscript again each frame.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class EmitterRemove : MonoBehaviour
{
	public EmitterRemove () {}

	public virtual void Update ()
	{
		if(!GameObject.Find("XScriptholder").GetComponent<Xscript>().engineRuns)
		{
			UnityEngine.Object.DestroyObject(gameObject);
		}
	}

	public virtual void Main () {}
}
