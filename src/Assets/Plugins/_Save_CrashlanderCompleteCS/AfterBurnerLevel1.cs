/*
 * Each frame snaps this object's position and rotation to the object named PlanePhantasy, looking
 * that object up by name twice.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class AfterBurnerLevel1 : MonoBehaviour
{
	public AfterBurnerLevel1 () {}

	public virtual void Update ()
	{
		transform.position = GameObject.Find("PlanePhantasy").transform.position;
		transform.rotation = GameObject.Find("PlanePhantasy").transform.rotation;
	}

	public virtual void Main () {}
}
