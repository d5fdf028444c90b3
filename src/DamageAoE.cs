/*
 * Applies a DamageDef to each enemy entering a trigger area that SetValues scales, places and
 * schedules for destruction.
 */
using UnityEngine;

public class DamageAoE : MonoBehaviour {

	#region Private Data

	private DamageDef damageDef;
	
	#endregion


	#region Unity Functions
	
	public void SetValues(DamageDef _damageDef, float _destroyTime, float _size = 1, Vector3 _pos = default(Vector3))
	{
		Destroy(gameObject, _destroyTime);
		transform.localScale = new Vector3(_size, _size, _size);
		// The default _pos is the world origin, not the caller's position.
		transform.position = _pos;
		damageDef = _damageDef;
	}

	/// <summary>
	/// Damages any enemies that entered this bomb's explosion.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag("Enemy"))
		{
			Enemy enemy = Game.GetMappedEnemy(other.gameObject);
			// Enemies that enter before SetValues supplies a definition take no damage.
			if (enemy && damageDef != null)
			{
				enemy.TakeDamage(damageDef.damage, damageDef.damType);
			}
		}
	}
	#endregion
}
