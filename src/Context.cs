using System;
using System.Collections.Generic;

/// <summary>
/// Named values handed to Panel.Init. Get() takes a bag from a pool; Dispose() empties it and
/// gives it back, so it is used inside a using block. A missing key reads as null.
/// </summary>
public class Context : IDisposable
{
    static readonly Stack<Context> pool = new Stack<Context>();

    readonly Dictionary<string, object> values = new Dictionary<string, object>();

    public static Context Get()
    {
        return pool.Count > 0 ? pool.Pop() : new Context();
    }

    public object this[string key]
    {
        get
        {
            object value;
            values.TryGetValue(key, out value);
            return value;
        }
        set { values[key] = value; }
    }

    public void Dispose()
    {
        values.Clear();
        pool.Push(this);
    }
}
