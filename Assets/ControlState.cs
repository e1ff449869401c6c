using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
///   Control states for state machine
/// </summary>
[Serializable]
public enum ControlState : int
{
	/// <summary>
	/// The values are given explicitly, so the stored ints stay the same if members are reordered.
	/// </summary>
	WaitingForFirstTouch = 0,
	WaitingForSecondTouch = 1,
	MovingCharacter = 2,
	WaitingForMovement = 3,
	ZoomingCamera = 4,
	RotatingCamera = 5,
	WaitingForNoFingers = 6,
}
