/*
 * Logs each collision and passes the other object to Xscript.jetCollision. While contact lasts,
 * OnCollisionStay sends that object's name to Xscript.addDamage on each physics step.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class JetScript : MonoBehaviour
{
	public JetScript () {}

	public virtual void OnCollisionEnter (Collision collision)
	{
		print(RuntimeServices.op_Addition("COLLISION! with ", collision.gameObject.name));
		GameObject.Find("XScriptholder").GetComponent<Xscript>().jetCollision(collision.gameObject);
	}

	public virtual void OnCollisionStay (Collision collisionInfo)
	{
		GameObject.Find("XScriptholder").GetComponent<Xscript>().addDamage(collisionInfo.gameObject.name);
	}

	public virtual void Main () {}
}
