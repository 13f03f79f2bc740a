using System.Collections.Generic;

namespace Taltezo.SwlibWrapper.Network
{
    /// <summary>
    /// The message a Picd sends and fills.
    /// </summary>
    public class PicdMessage : IPicdMessage
    {
        private readonly List<string> _fields = new List<string>();

        public void AddField(string field)
        {
            _fields.Add(field);
        }

        public int NumFields => _fields.Count;

        public string GetField(int index)
        {
            return _fields[index];
        }

        internal void Clear()
        {
            _fields.Clear();
        }
    }
}
