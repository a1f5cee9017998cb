using UnityEngine;
using System;

[Serializable]
public enum FlipAnimationPlayMode
{
    Normal, LoopRandomInterval
}

[Serializable]
public enum FlipAnimationStatus
{
	/// <summary>
	/// Playback states of a flip animation.
	/// </summary>
	Idle, Playing, Canceled, Pause
}
