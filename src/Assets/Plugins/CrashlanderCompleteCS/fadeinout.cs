/*
 * Draws a full-screen texture that starts opaque and fades to clear; fadeOut reverses the
 * direction, fading it back to opaque.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class fadeinout : MonoBehaviour
{
	public Texture2D fadeOutTexture;

	public float fadeSpeed;

	private float alpha;

	private int fadeDir;

	public fadeinout ()
	{
		fadeSpeed = 1.0F;
		alpha = 1.0F;
		fadeDir = -1;
	}

	public virtual void OnGUI ()
	{
		// Alpha is clamped to 0..1, so at fadeSpeed 1 each full fade lasts one second.
		alpha = Mathf.Clamp01(alpha + fadeDir * fadeSpeed * Time.deltaTime);
		Color fadeColor = GUI.color;
		fadeColor.a = alpha;
		GUI.color = fadeColor;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
	}

	public virtual void fadeOut ()
	{
		fadeDir = 1;
	}

	public virtual void Main () {}
}
