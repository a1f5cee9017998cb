/*
 * Two enums naming the play modes and states of flip animations.
 */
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
	Idle, Playing, Canceled, Pause
}
