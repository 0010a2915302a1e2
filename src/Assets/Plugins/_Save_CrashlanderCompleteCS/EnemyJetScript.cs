/*
 * When this object hits an object named Sea, it passes itself to Xscript.doSplash on the
 * XScriptholder object.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class EnemyJetScript : MonoBehaviour
{
	public EnemyJetScript () {}

	public virtual void OnCollisionEnter (Collision collision)
	{
		if("Sea" == collision.gameObject.name)
		{
			GameObject.Find("XScriptholder").GetComponent<Xscript>().doSplash(gameObject);
		}
	}

	public virtual void Main () {}
}
