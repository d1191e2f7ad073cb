// Stand-in for the Unity engine, the BepInEx loader and the game.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
    }

    public struct Bounds
    {
        public Vector3 min, max;

        public float SqrDistance(Vector3 point) => Outside(point.x, min.x, max.x) + Outside(point.y, min.y, max.y) + Outside(point.z, min.z, max.z);

        private static float Outside(float value, float low, float high)
        {
            float distance = Math.Max(0f, Math.Max(low - value, value - high));
            return distance * distance;
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 position;

        /// <summary>
        /// Only appends to the new parent's child list, never removing it from an old parent or
        /// touching position, unlike Unity's SetParent.
        /// </summary>
        public void SetParent(Transform parent)
        {
            parent.gameObject._children.Add(gameObject);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Collider : Component
    {
        public Bounds bounds;
    }

    public class GameObject
    {
        private readonly List<Component> _components = new List<Component>();
        internal readonly List<GameObject> _children = new List<GameObject>();
        public readonly Transform transform = new Transform();

        public GameObject()
        {
            transform.gameObject = this;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            _components.Add(component);
            // Only a non-public instance Awake found on T runs, and immediately; Unity calls Awake
            // on any MonoBehaviour whatever its access.
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }

        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => _components.OfType<T>().Concat(_children.SelectMany(child => child.GetComponentsInChildren<T>())).ToArray();
    }
}

namespace BepInEx
{
    public class BaseUnityPlugin : MonoBehaviour
    {
    }

    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version)
        {
        }
    }
}

public class HitData
{
    public Vector3 m_point;
    public Collider m_hitCollider;
}

public enum DestructibleType
{
    Default
}

public interface IDestructible
{
    void Damage(HitData hit);
}

public class WearNTear : MonoBehaviour
{
    public readonly List<HitData> m_hits = new List<HitData>();

    public void Damage(HitData hit)
    {
        m_hits.Add(hit);
    }
}

public class Player
{
    public static GameObject PlacePiece(GameObject piece) => piece;
}
