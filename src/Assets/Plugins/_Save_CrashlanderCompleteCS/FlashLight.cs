/*
 * Pulses the attached light once every duration seconds; it stays dark for most of each cycle and
 * peaks briefly at lightstrength.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class FlashLight : MonoBehaviour
{
	public float duration;

	public int lightstrength;

	public int lightduration;

	public FlashLight ()
	{
		duration = 0.5F;
		lightstrength = 3;
		lightduration = 60;
	}

	public virtual void Update ()
	{
		float tstamp = Time.time / duration * 2f * Mathf.PI;
		float liCos = Mathf.Cos(tstamp) * 0.5f + 0.5f;
		// With the defaults this is 60c - 57, which is positive only when c exceeds 0.95 and peaks
		// at 3.
		float liIntens = liCos * lightduration - checked(lightduration - lightstrength);
		if(!(liIntens >= 0))
		{
			liIntens = 0;
		}
		light.intensity = liIntens;
	}

	public virtual void Main () {}
}
