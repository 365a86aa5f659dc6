// Stand-in for UnityEngine.TextAsset: a text file loaded from Resources.
namespace UnityEngine
{
    /// <summary>The text of a .txt resource.</summary>
    public class TextAsset : Object
    {
        private readonly string m_text;

        /// <summary>An asset holding text.</summary>
        public TextAsset(string text) { m_text = text; }

        /// <summary>The file's text.</summary>
        public string text { get { return m_text; } }
    }
}
