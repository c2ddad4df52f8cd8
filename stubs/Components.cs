// Stand-in for the Unity 4 engine's assets and built-in components, written from the calls of the scripts under src/; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
        public float GetFloat(string propertyName) { return floats.TryGetValue(propertyName, out var value) ? value : 0; }
    }

    public class AudioClip : Object
    {
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Writes the clip's name to the console instead of playing it, unlike Unity.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("PlayOneShot " + clip.name); }
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    public class BoxCollider : Component
    {
        public bool enabled = true;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class ParticleEmitter : Component
    {
        public int particleCount;

        public void Emit() { particleCount++; }
    }
}
