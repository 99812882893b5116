// Stand-in for the Unity engine (Unity cannot run here): materials, mesh renderers and cameras,
// with only the members that the project and its host call. Nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material(string name)
        {
            this.name = name;
        }

        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
        }

        public void SetColor(string propertyName, Color color) => colors[propertyName] = color;

        public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out Color color) ? color : default;
    }

    public class MeshRenderer : Component
    {
        Material[] instances;

        public Material[] sharedMaterials = new Material[0];

        /// <summary>The renderer's own copies, made once and named "&lt;name&gt; (Instance)".</summary>
        public Material[] materials
        {
            get
            {
                instances ??= sharedMaterials.Select(m => new Material(m) { name = m.name + " (Instance)" }).ToArray();
                return instances;
            }
        }
    }

    public class Camera : Behaviour
    {
    }
}
