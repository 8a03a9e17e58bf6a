/*
 * Static helpers that scale an enemy transform by its size and count the enemies that a size
 * holds.
 */
using UnityEngine;

using Fancy;

namespace CandyWar
{
    public static class EnemyUtil
    {
        public static void ApplySize(Transform enemy, int size)
        {
            if (size == 1)
            {
                enemy.localScale = Vector3.one;
                return;
            }

            // Size 2 gives scale 1.5 and size 4 gives 3, while size 1 stays at exactly one.
            enemy.localScale = Vector3.one * size * 0.75f;
        }

        public static int CalcContainedEnemiesForSize(int size)
        {
            // The count doubles with each size step, so size 3 gives 4.
            return 1 << (size - 1);
        }
    }
}
