/*
 * Reacts to this part's collisions by the other object's name. Hitting Sea spawns a SpritzerSmall
 * copy at the part's position and rotation, then destroys the part. Hitting F16OnDeck hands that
 * object to Xscript.doExplode.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class SplashParts : MonoBehaviour
{
	public Transform SpritzerSmall;

	public SplashParts () {}

	public virtual void OnCollisionEnter (Collision collision)
	{
		if(RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(collision.gameObject, "name"), "Sea"))
		{
			doSplash();
		}
		if(RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(collision.gameObject, "name"), "F16OnDeck"))
		{
			GameObject.Find("XScriptholder").GetComponent<Xscript>().doExplode(collision.gameObject);
		}
	}

	public virtual void doSplash ()
	{
		UnityEngine.Object.Instantiate(SpritzerSmall, transform.position, transform.rotation);
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main () {}
}
