/*
 * Each frame copies the position and rotation of the object named F16 onto this object so it
 * follows it.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class AfterBurner : MonoBehaviour
{
	public AfterBurner () {}

	public virtual void Update ()
	{
		transform.position = GameObject.Find("F16").transform.position;
		transform.rotation = GameObject.Find("F16").transform.rotation;
	}

	public virtual void Main () {}
}
