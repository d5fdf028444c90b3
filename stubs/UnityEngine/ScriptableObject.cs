// Stand-in for UnityEngine.ScriptableObject: a data object that is no part of a GameObject.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            Serialization.FillDefaults(so, 0);
            return so;
        }
    }
}
