/*
 * Changes a power-up's look as the EnemyValue on this object or a parent drops from its original
 * value. The background texture steps through an array, and the parent grows from initScale toward
 * three. Start subscribes to value changes and hides the value. OnDestroy unsubscribes and
 * destroys the material copies. RefreshBumpScale reapplies the last scale.
 */
using UnityEngine;

namespace CandyWar
{
	public class PowerUpContainer : MonoBehaviour
	{
		[SerializeField]
		private float initScale = 1f;
		
		[SerializeField]
		private Renderer backgroundRenderer;

		[SerializeField]
		private Texture2D[] backgroundTextures;

		[SerializeField]
		private int backgroundMaterialIndex = 2;

		[SerializeField]
		private Vector3[] originalEulerAngles = new[] { new Vector3(0f, 0f, 0f), new Vector3(0f, 180f, 0f) };
		
		private Material _backgroundMaterial;
		private Material[] _materials;
		private int _backgroundIndex;
		private const float kMaxScale = 3f;

		private EnemyValue _enemyValue;
		private long _originalValue;
		private long _nextChangeBackgroundValue;

		private Vector3 _bumpScale;
		
		private void Start()
		{
			// Unity's materials property gives copies owned by this renderer, which is why
			// OnDestroy destroys them.
			_materials = backgroundRenderer.materials;
			_backgroundMaterial = _materials[backgroundMaterialIndex];
			_backgroundIndex = 0;
			_backgroundMaterial.mainTexture = backgroundTextures[_backgroundIndex];

			_enemyValue = GetComponentInParent<EnemyValue>();
			_originalValue = _enemyValue.originalValue;
			_enemyValue.onValueChanged += OnValueChanged;
			_enemyValue.HideValue();
			
			PrepareNextChange();

			transform.parent.localEulerAngles = originalEulerAngles[UnityEngine.Random.Range(0, originalEulerAngles.Length)];
			
			_bumpScale = new Vector3(initScale,initScale,initScale);
			transform.parent.localScale = _bumpScale;
		}

		private void OnDestroy()
		{
			_enemyValue.onValueChanged -= OnValueChanged;
			foreach (var material in _materials)
			{
				Destroy(material);
			}
		}

		private void PrepareNextChange()
		{
			// Thresholds divide the original value into equal steps. An original of 100 with 4
			// textures gives 75, 50, 25 and then 0 as the index rises.
			_nextChangeBackgroundValue = (_originalValue / backgroundTextures.Length) * (backgroundTextures.Length - _backgroundIndex - 1);
			if (_nextChangeBackgroundValue < 0)
			{
				_nextChangeBackgroundValue = 0;
			}
		}

		private void OnValueChanged(long value)
		{
			// The texture advances at most one step per change, even when the value falls past
			// several thresholds.
			if (value <= _nextChangeBackgroundValue)
			{
				int index = _backgroundIndex + 1;
				if (index < backgroundTextures.Length)
				{
					_backgroundMaterial.mainTexture = backgroundTextures[index];
					_backgroundIndex = index;
					
					PrepareNextChange();
				}
			}
			
			float valueRate = (float)value / _originalValue;
			// Lerp clamps the rate, so a value of 0 gives scale 3, the full original gives
			// initScale, and half the original lands midway.
			float scale = Mathf.Lerp(kMaxScale, initScale, valueRate);
			
			_bumpScale.x = scale;
			_bumpScale.y = scale;
			_bumpScale.z = scale;
			transform.parent.localScale = _bumpScale;
		}

		public void RefreshBumpScale()
		{
			transform.parent.localScale = _bumpScale;
		}
	}
}
