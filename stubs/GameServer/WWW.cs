// Stands in for UnityEngine.WWW and WWWForm, which the game uses only to reach its own server: a
// request goes to the in-process GameServer, and its answer (or error) is there when made.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();

        public void AddField(string fieldName, string value)
        {
            fields[fieldName] = value;
        }

        public void AddField(string fieldName, int i)
        {
            fields[fieldName] = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class WWW
    {
        public readonly string text = string.Empty;
        public readonly string error;

        public WWW(string url, WWWForm form)
        {
            try
            {
                text = GameServer.Handle(url, form.fields);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public bool isDone
        {
            get { return true; }
        }
    }
}
