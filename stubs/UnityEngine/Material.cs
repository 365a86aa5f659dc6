// Stand-in for UnityEngine.Material: a named material with a colour and a texture offset.
namespace UnityEngine
{
    /// <summary>How a renderer would draw: name, colour, main texture offset.</summary>
    public class Material : Object
    {
        /// <summary>A white material with that name.</summary>
        public Material(string name) { this.name = name; }

        /// <summary>The main colour.</summary>
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

        /// <summary>Offset of the main texture (sprite sheet frames).</summary>
        public Vector2 mainTextureOffset { get; set; }

        internal Material Clone() { return (Material)MemberwiseClone(); }
    }
}
