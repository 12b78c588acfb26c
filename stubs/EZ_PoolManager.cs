/*
 * Stand-in for the asset store's pooling package (namespace EZ_Pooling): Spawn gives an active copy
 * of the prefab at the given place. Nothing despawns, so no pool is kept.
 */
using UnityEngine;

namespace EZ_Pooling
{
	public static class EZ_PoolManager
	{
		public static Transform Spawn (Transform prefab, Vector3 position, Quaternion rotation)
		{
			var spawned = Object.Instantiate (prefab);
			spawned.position = position;
			spawned.rotation = rotation;
			return spawned;
		}
	}
}
