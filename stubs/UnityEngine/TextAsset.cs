// Stand-in for UnityEngine.TextAsset: a text or bytes file from Resources/.
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string file;

        internal TextAsset(string file) { this.file = file; }

        public string text { get { return File.ReadAllText(file); } }
    }
}
