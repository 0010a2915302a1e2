/*
 * Holds static state shared across scenes: per-level camera names that default to cam1, the number
 * of completed levels, and each level's best score.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Globals : MonoBehaviour
{
	public static string level1Cam = "cam1";
	public static string level2Cam = "cam1";
	public static string level3Cam = "cam1";
	public static int LevelsComplete;
	public static int level1Score;
	public static int level2Score;
	public static int level3Score;
	public Globals () {}

	public virtual void Main () {}
}
