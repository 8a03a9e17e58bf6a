/*
 * Checks enemy sizing, hit-effect reuse and timing, texture stepping and scale restore on scenes
 * built in code and driven by the stub clock.
 */
using UnityEngine;
using Xunit;

namespace CandyWar.Tests
{
	// One class: the tests share static state.
	public class CandyWarTests
	{
		[Fact]
		public void SizeScalesTheEnemyAndDoublesWhatItHolds()
		{
			var enemy = new GameObject().transform;
			EnemyUtil.ApplySize(enemy, 3);
			Assert.Equal(2.25f, enemy.localScale.y);
			// Applying size 1 after size 3 must give a scale of 1, so the scale is set from the
			// size rather than multiplied onto the current one.
			EnemyUtil.ApplySize(enemy, 1);
			Assert.Equal(1f, enemy.localScale.y);
			Assert.Equal(4, EnemyUtil.CalcContainedEnemiesForSize(3));
		}

		[Fact]
		public void HitEffectGoesBackAfterItsLifeTimeOrWhenGivenBackEarly()
		{
			new PowerUpScene(100);
			var effect = HitEnemyVFX.GetVFX();
			Time.Advance(1f);
			HitEnemyVFX.ReturnVFX(effect);
			Assert.Same(effect, HitEnemyVFX.GetVFX());
			Time.Advance(1.5f);
			// The effect is taken again at time 1, so it must still be active at 2.5 and be back
			// in the pool by 3.5.
			Assert.True(effect.activeSelf);
			Time.Advance(1f);
			Assert.False(effect.activeSelf);
			Assert.Same(effect, HitEnemyVFX.GetVFX());
		}

		[Fact]
		public void ContainerStepsOneTexturePerChangeAndStopsOnceDestroyed()
		{
			var scene = new PowerUpScene(100);
			Assert.False(scene.label.activeSelf);
			scene.enemyValue.SetValue(75);
			Assert.Equal(1, scene.textureShown);
			scene.enemyValue.SetValue(-5);
			Assert.Equal(2, scene.textureShown);
			Assert.Equal(3f, scene.body.transform.localScale.x);

			// The stub Destroy only deactivates the object and sends OnDestroy. If the texture
			// stays at 2, the container has stopped handling value changes.
			Object.Destroy(scene.container.gameObject);
			scene.enemyValue.SetValue(0);
			Assert.Equal(2, scene.textureShown);
		}

		[Fact]
		public void RefreshBumpScaleRestoresTheLastScale()
		{
			var scene = new PowerUpScene(100);
			scene.enemyValue.SetValue(50);
			scene.body.transform.localScale = Vector3.one;
			scene.container.RefreshBumpScale();
			// The expected 2 is the scale left by the change to 50.
			Assert.Equal(2f, scene.body.transform.localScale.z);
		}
	}
}
