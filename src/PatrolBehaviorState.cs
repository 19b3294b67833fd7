/*
 * Two serializable patrol states: moving to the next point, or waiting before the next move.
 */
using System;

[Serializable]
public enum PatrolBehaviorState {
	MovingToNextPatrolPoint,
	WaitingForNextMove
}
