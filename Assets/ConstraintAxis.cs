using Boo.Lang.Runtime;
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Array = System.Array;

/// <summary>
///   Possible constraint axis
/// </summary>
[Serializable]
public enum ConstraintAxis : int
{
	/// <summary>
	/// The values are explicit so the serialized numbers stay fixed.
	/// </summary>
	X = 0,
	Y = 1,
	Z = 2,
}
