/*
 * doEndFunctionFailed finds the AircraftCarrier object and sounds its ShipSirene.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Level3Specific : MonoBehaviour
{
	public Level3Specific () {}

	public virtual void doEndFunctionFailed ()
	{
		GameObject.Find("AircraftCarrier").GetComponent<ShipSirene>().doSirene();
	}

	public virtual void Main () {}
}
