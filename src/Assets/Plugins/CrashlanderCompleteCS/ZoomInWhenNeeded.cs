/*
 * While the static zoomIn flag is set, narrows the attached camera's field of view by zoomSpeed
 * degrees a second until it is no longer above minFieldOfView; each Start clears the flag, which
 * all instances share.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class ZoomInWhenNeeded : MonoBehaviour
{
	public static bool zoomIn;

	public float minFieldOfView;

	public float zoomSpeed;

	public ZoomInWhenNeeded ()
	{
		minFieldOfView = 20.0F;
		zoomSpeed = 20.0F;
	}

	public virtual void Start ()
	{
		zoomIn = false;
	}

	public virtual void Update ()
	{
		Camera zoomCamera = GetComponent<Camera>();
		if(zoomIn && zoomCamera.fieldOfView > minFieldOfView)
		{
			zoomCamera.fieldOfView = zoomCamera.fieldOfView - zoomSpeed * Time.deltaTime;
		}
	}

	public virtual void Main () {}
}
