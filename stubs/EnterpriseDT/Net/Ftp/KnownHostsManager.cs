// Stand-in for the EnterpriseDT edtFTPnet/PRO library (not served by NuGet): only the members the MRC code calls.
using System;
using System.Collections.Generic;
using System.IO;
using EnterpriseDT.Net.Ftp.Ssh;

namespace EnterpriseDT.Net.Ftp
{
    public class KnownHostsManager
    {
        private readonly List<string> _lines = new List<string>();

        /// <summary>
        /// Setting a path adds the hosts of that file to the list.
        /// </summary>
        public string KnownHostsFile
        {
            set => _lines.AddRange(File.ReadAllLines(value));
        }

        public void AddHostKey(string host, SSHPublicKey key)
        {
            _lines.RemoveAll(l => l.StartsWith(host + " " + key.KeyName + " ", StringComparison.Ordinal));
            _lines.Add(ToLine(host, key));
        }

        public bool Contains(string host, SSHPublicKey key)
        {
            return _lines.Contains(ToLine(host, key));
        }

        public void WriteKnownHosts(string path)
        {
            File.WriteAllLines(path, _lines);
        }

        private static string ToLine(string host, SSHPublicKey key)
        {
            return host + " " + key.KeyName + " " + Convert.ToBase64String(key.Key);
        }
    }
}
