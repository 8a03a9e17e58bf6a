/*
 * Builds a power-up scene in code and drives it from the command line. PowerUpScene hangs a
 * container object under body, fills its private serialized fields by reflection and sends Start
 * only after that. Main prints the scale and capacity for the size in args[0] and builds a scene
 * on the value in args[1]. For each later value it takes a hit effect, sets the value and prints
 * the texture, body scale and effect hash. It then advances the clock one second so any Invokes
 * that have fallen due run.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace CandyWar
{
	// What a scene would hold, built in code.
	public class PowerUpScene
	{
		public GameObject body = new();
		public GameObject label = new();
		public Texture2D[] textures = { new(), new(), new(), new() };
		public Material background = new();
		public EnemyValue enemyValue;
		public PowerUpContainer container;

		public PowerUpScene(long originalValue)
		{
			var containerObject = new GameObject();
			containerObject.transform.parent = body.transform;
			enemyValue = containerObject.AddComponent<EnemyValue>();
			enemyValue.originalValue = originalValue;
			Load(enemyValue, "valueLabel", label);
			var renderer = containerObject.AddComponent<Renderer>();
			renderer.materials = new[] { new(), new(), background };
			container = containerObject.AddComponent<PowerUpContainer>();
			Load(container, "backgroundRenderer", renderer);
			Load(container, "backgroundTextures", textures);
			containerObject.SendMessage("Start");

			var hitVFXPrefab = new GameObject();
			hitVFXPrefab.AddComponent<HitEnemyVFX>();
			HitEnemyVFX.Reset(hitVFXPrefab);
		}

		/// <summary>
		/// Gives the index of the texture the background shows among the four, or -1 for none, as
		/// before any is assigned.
		/// </summary>
		public int textureShown => Array.IndexOf(textures, background.mainTexture);

		// Sets a [SerializeField] field, as the scene loader would.
		private static void Load(Component component, string field, object value)
		{
			// A misspelt field name makes GetField return null, and this line then throws.
			component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
		}
	}

	public static class Program
	{
		public static void Main(string[] args)
		{
			int size = int.Parse(args[0]);
			var enemy = new GameObject().transform;
			EnemyUtil.ApplySize(enemy, size);
			Console.WriteLine($"size {size}: scale {enemy.localScale.x}, holds {EnemyUtil.CalcContainedEnemiesForSize(size)}");

			var scene = new PowerUpScene(long.Parse(args[1]));
			foreach (var value in args.Skip(2).Select(long.Parse))
			{
				var effect = HitEnemyVFX.GetVFX();
				scene.enemyValue.SetValue(value);
				Console.WriteLine($"value {value}: texture {scene.textureShown}, scale {scene.body.transform.localScale.x}, effect {effect.GetHashCode()}");
				Time.Advance(1f);
			}
		}
	}
}
