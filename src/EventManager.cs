/*
 * Declares three parameterless void delegate types and no events.
 */
using UnityEngine;

public static class EventManager{
	public delegate void PlayerDeathHandler();
	public delegate void PlayerBlockHandler();
	public delegate void PlayerAttackHandler();				
}
