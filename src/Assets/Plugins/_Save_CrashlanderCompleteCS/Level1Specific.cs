/*
 * Declares an empty doEndFunctionFailed hook and an empty Main, so as shown it does nothing.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Level1Specific : MonoBehaviour
{
	public Level1Specific () {}

	public virtual void doEndFunctionFailed () {}

	public virtual void Main () {}
}
