/*
 * Stores the view name; cam2 enables airplaneCam, cam3 towerCam, others neither.
 */
using UnityEngine;

public partial class Xscript : MonoBehaviour 
{
	public virtual void setCam (string cam)
	{
		currentCam = cam;
		airplaneCam.active = cam == "cam2";
		towerCam.active = cam == "cam3";
	}
}
