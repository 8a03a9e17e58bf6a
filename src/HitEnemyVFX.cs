/*
 * A hit effect that hands itself back to a shared static pool lifeTime seconds after it is
 * enabled. Reset must run before GetVFX or ReturnVFX, because both use the pool it creates.
 */
using UnityEngine;
using Fancy;

namespace CandyWar
{
	public class HitEnemyVFX : MonoBehaviour
	{
		[SerializeField] private float lifeTime = 2f;
		
		private static SimpleGameObjectPool s_pool;

		private void OnEnable()
		{
			Invoke("Destroy", lifeTime);
		}

		private void OnDisable()
		{
			// Cancelling here stops a pending return from firing after the object is already back
			// in the pool.
			CancelInvoke();
		}
		
		private void Destroy()
		{
			ReturnVFX(gameObject);
		}

		public static void Reset(GameObject hitVFXPrefab)
		{
			if (s_pool != null) {
				s_pool.Clear();
			}
			s_pool = new SimpleGameObjectPool(hitVFXPrefab, 0);
		}

		public static GameObject GetVFX()
		{
			return s_pool.GetPooledObject();
		}
		
		public static void ReturnVFX(GameObject hitVFX){
			s_pool.ReturnObjectToPool(hitVFX);
		}
	}
}
