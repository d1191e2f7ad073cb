/*
 * Patches piece placement so every placed object gets a ColliderClusterDamageProxy, initialised
 * with one record per collider beneath it: the collider, the WearNTear on that collider's own
 * object (null where there is none) and its world bounds captured once at placement.
 */
using BepInEx;
using HarmonyLib;
using System.Linq;
using UnityEngine;

namespace BuildPieceProfiler
{
    [BepInPlugin("buildpieceprofiler", "BuildPieceProfiler", "1.0.0"), HarmonyPatch]
    public class BuildPieceProfilerPlugin : BaseUnityPlugin
    {
        internal class ColliderClusterSource
        {
            public Collider Collider;
            public WearNTear WearNTear;
            public Bounds WorldBounds;
        }

        /// <summary>
        /// PatchAll must run before any PlacePiece call, or the postfix never attaches a proxy.
        /// </summary>
        private void Awake()
        {
            new Harmony("buildpieceprofiler").PatchAll();
        }

        [HarmonyPatch(typeof(Player), nameof(Player.PlacePiece))]
        private static void Postfix(GameObject __result)
        {
            __result.AddComponent<ColliderClusterDamageProxy>().Initialize(__result.GetComponentsInChildren<Collider>()
                .Select(collider => new ColliderClusterSource
                {
                    Collider = collider,
                    WearNTear = collider.gameObject.GetComponent<WearNTear>(),
                    WorldBounds = collider.bounds
                }).ToList());
        }
    }
}
