/*
 * Pairs a damage ability type with an amount as one value-type request.
 */
using UnityEngine;


public struct DamageRequest{
	public E.DamageAbilities type;
	public float damage;
	public DamageRequest(E.DamageAbilities _type, float _damage)
	{
		type = _type;
		damage = _damage;
	}
}
