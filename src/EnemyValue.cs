/*
 * Holds an enemy's original value and label. SetValue stores nothing: it only passes each value to
 * any onValueChanged listeners.
 */
using UnityEngine;

namespace CandyWar
{
	public class EnemyValue : MonoBehaviour
	{
		public long originalValue;

		[SerializeField] private GameObject valueLabel;

		public event System.Action<long> onValueChanged;

		public void HideValue()
		{
			valueLabel.SetActive(false);
		}

		public void SetValue(long value)
		{
			onValueChanged?.Invoke(value);
		}
	}
}
