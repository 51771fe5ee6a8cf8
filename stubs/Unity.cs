// Stand-in for the Unity engine's entities and the game's math library, not rebuilt: an entity is
// a number, and the entity manager keeps each entity's components and buffers in memory.
using System.Collections;
using System.Collections.Generic;

namespace Unity.Entities
{
    public readonly record struct Entity(int Index);

    public class EntityManager
    {
        private readonly List<Dictionary<System.Type, object>> components = new List<Dictionary<System.Type, object>>();

        public Entity CreateEntity()
        {
            components.Add(new Dictionary<System.Type, object>());
            return new Entity(components.Count - 1);
        }

        public void SetComponentData<T>(Entity entity, T componentData) => components[entity.Index][typeof(T)] = componentData;

        public T GetComponentData<T>(Entity entity) => (T)components[entity.Index][typeof(T)];

        public bool HasComponent<T>(Entity entity) => components[entity.Index].ContainsKey(typeof(T));

        /// <summary>The entity's buffer of <typeparamref name="T"/>, added empty on first use.</summary>
        public DynamicBuffer<T> GetBuffer<T>(Entity entity, bool isReadOnly = false)
        {
            if (!components[entity.Index].TryGetValue(typeof(DynamicBuffer<T>), out object buffer))
                components[entity.Index][typeof(DynamicBuffer<T>)] = buffer = new DynamicBuffer<T>(new List<T>());
            return (DynamicBuffer<T>)buffer;
        }

        /// <summary>Every component and buffer of the entity, for the example to print.</summary>
        public IEnumerable<object> GetComponents(Entity entity) => components[entity.Index].Values;
    }

    public readonly struct DynamicBuffer<T> : IEnumerable<T>
    {
        private readonly List<T> elements;

        internal DynamicBuffer(List<T> elements) => this.elements = elements;

        public int Length => elements.Count;

        public T this[int index] => elements[index];

        public void Add(T element) => elements.Add(element);

        public void Clear() => elements.Clear();

        public IEnumerator<T> GetEnumerator() => elements.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

// Plugin.cs imports this namespace and uses none of its types; the empty class lets it exist.
namespace Unity.Mathematics
{
    public static class Namespace { }
}

namespace Colossal.Mathematics
{
    public struct Bounds1
    {
        public float min, max;

        public Bounds1(float min, float max)
        {
            this.min = min;
            this.max = max;
        }

        public override string ToString() => $"({min}, {max})";
    }
}
