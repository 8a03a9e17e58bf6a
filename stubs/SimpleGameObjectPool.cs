// A small working replacement for the Fancy library's SimpleGameObjectPool: only what CandyWar calls.
using System.Collections.Generic;
using UnityEngine;

namespace Fancy
{
	public class SimpleGameObjectPool
	{
		private readonly GameObject _prefab;
		private readonly Stack<GameObject> _pooled = new();

		public SimpleGameObjectPool(GameObject prefab, int initialCount)
		{
			_prefab = prefab;
			for (int i = 0; i < initialCount; i++)
			{
				ReturnObjectToPool(Object.Instantiate(prefab));
			}
		}

		public GameObject GetPooledObject()
		{
			var pooledObject = _pooled.Count > 0 ? _pooled.Pop() : Object.Instantiate(_prefab);
			pooledObject.SetActive(true);
			return pooledObject;
		}

		public void ReturnObjectToPool(GameObject pooledObject)
		{
			pooledObject.SetActive(false);
			_pooled.Push(pooledObject);
		}

		public void Clear()
		{
			foreach (var pooledObject in _pooled)
			{
				Object.Destroy(pooledObject);
			}
			_pooled.Clear();
		}
	}
}
