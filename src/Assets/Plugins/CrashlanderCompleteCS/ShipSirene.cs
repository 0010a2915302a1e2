/*
 * Plays the assigned sirene clip once at this object's position whenever doSirene is called, as
 * Level3Specific does for the aircraft carrier.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class ShipSirene : MonoBehaviour
{
	public AudioClip sirene;

	public ShipSirene () {}

	public virtual void doSirene ()
	{
		playSirene(sirene, transform.position, 1);
	}

	public virtual void playSirene (AudioClip clip, Vector3 position, float volume)
	{
		AudioSource.PlayClipAtPoint(clip, position);
	}

	public virtual void Main () {}
}
