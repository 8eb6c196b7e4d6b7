/*
 * While colliders stay in this trigger, it sends "Damage" with the damage amount up the hierarchy
 * at most once per damageDelay seconds. The timer is shared by all colliders inside, so only one
 * is hit per interval.
 */
using UnityEngine;

public class SimpleFire : MonoBehaviour
{
	float lastDamageTime = 0.0f;
	
	[SerializeField] int damage = 10;
	
	[SerializeField] float damageDelay = 1.0f;
	
	void OnTriggerStay (Collider other) {
		
		DoDamage(other);
	}
	
	void DoDamage(Collider other)
	{
		if (Time.time > lastDamageTime + damageDelay)
		{
			other.SendMessageUpwards("Damage", damage);
			
			lastDamageTime = Time.time;
		}
	}
}
