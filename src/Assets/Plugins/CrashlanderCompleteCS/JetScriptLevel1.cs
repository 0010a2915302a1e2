/*
 * Forwards the jet's collisions to the Xscript component on the XScriptholder object, and spins
 * the Rotor transform about its local z axis every frame.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class JetScriptLevel1 : MonoBehaviour
{
	public Transform Rotor;
	
	private int rotAngle;

	public JetScriptLevel1 () {}

	public virtual void OnCollisionEnter (Collision collision)
	{
		print(RuntimeServices.op_Addition("COLLISION! with ", collision.gameObject.name));
		GameObject.Find("XScriptholder").GetComponent<Xscript>().jetCollision(collision.gameObject);
	}

	public virtual void OnCollisionStay (Collision collisionInfo)
	{
		GameObject.Find("XScriptholder").GetComponent<Xscript>().addDamage(collisionInfo.gameObject.name);
	}

	public virtual void Update ()
	{
		// Advances the rotor by 34 degrees per frame, so the spin speed depends on the frame rate.
		rotAngle = checked(rotAngle + 34);
		Vector3 rotorAngles = Rotor.transform.localEulerAngles;
		rotorAngles.z = rotAngle;
		Rotor.transform.localEulerAngles = rotorAngles;
	}

	public virtual void Main () {}
}
