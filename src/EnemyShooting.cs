/*
 * Declares a MonoBehaviour component that has no fields or methods.
 */
using UnityEngine;
using Fancy;

namespace CandyWar
{
	public class EnemyShooting : MonoBehaviour
	{
	}	
}
