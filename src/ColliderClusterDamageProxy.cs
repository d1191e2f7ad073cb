using BepInEx;
using HarmonyLib;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;

namespace BuildPieceProfiler
{
    /// <summary>
    /// Runtime damage receiver for grouped build pieces. Attach this proxy to the
    /// placed instance, route damage back to the member nearest the hit point,
    /// and let each member keep its own WearNTear behavior.
    /// </summary>
    public class ColliderClusterDamageProxy : MonoBehaviour, IDestructible
    {
        private List<BuildPieceProfilerPlugin.ColliderClusterSource> _sources;

        /// <summary>
        /// Keeps the caller's list rather than a copy, so later edits to that list change which
        /// members a hit can resolve to.
        /// </summary>
        internal void Initialize(List<BuildPieceProfilerPlugin.ColliderClusterSource> sources)
        {
            _sources = sources;
        }
        public void Damage(HitData hit)
        {
            BuildPieceProfilerPlugin.ColliderClusterSource source =
                ResolveSource(hit != null ? hit.m_point : transform.position);
            // With no usable member the damage is dropped silently.
            if(source == null || source.WearNTear == null)
            {
                return;
            }

            if(hit != null)
            {
                // Point the hit at the matched member's collider before delegating,
                // so its own WearNTear implementation handles the damage normally.
                hit.m_hitCollider = source.Collider;
            }

            source.WearNTear.Damage(hit);
        }

        public DestructibleType GetDestructibleType()
        {
            return DestructibleType.Default;
        }

        private BuildPieceProfilerPlugin.ColliderClusterSource ResolveSource(Vector3 point)
        {
            BuildPieceProfilerPlugin.ColliderClusterSource best = null;
            float bestDistance = float.MaxValue;
            if(_sources == null)
            {
                return null;
            }

            foreach(BuildPieceProfilerPlugin.ColliderClusterSource source in _sources)
            {
                // Unity's == also treats destroyed colliders or components as null, so removed
                // members are skipped.
                if(source == null || source.Collider == null || source.WearNTear == null)
                {
                    continue;
                }

                float distance = source.WorldBounds.SqrDistance(point);
                // Strict comparison means equal distances keep the earlier member in the list.
                if(distance < bestDistance)
                {
                    bestDistance = distance;
                    best = source;
                }
            }

            return best;
        }
    }


}
