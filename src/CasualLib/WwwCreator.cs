/*
 * Builds a WWW request from a setup, encoding Post entries into a form body and sending Headers
 * with it.
 */
using UnityEngine;

namespace CasualLib
{
    public class WwwCreator
    {
        public virtual WWW Create(WebLoaderSetup setup)
        {
            var form = new WWWForm();
            if (setup.Post.Count == 0)
            {
                // With no Post entries, a placeholder field keeps the form body non-empty.
                form.AddField("Empty", string.Empty);
            }
            else
            {
                foreach (var entry in setup.Post)
                {
                    // Only string, byte[] and boxed int values are encoded; values of any other
                    // type are left out of the form.
                    if (entry.Value is string)
                    {
                        form.AddField(entry.Key, entry.Value as string);
                    }
                    else if (entry.Value is byte[])
                    {
                        form.AddBinaryData(entry.Key, entry.Value as byte[]);
                    }
                    else if (entry.Value is int)
                    {
                        form.AddField(entry.Key, (int)entry.Value);
                    }
                }
            }
            return new WWW(setup.Url, form.data, setup.Headers);
        }
    }
}
