/*
 * Carries one NMEA sentence and a source number to event handlers, with the source defaulting to
 * 0.
 */
using System;
using Taltezo.CommonNG.NMEA0183;

namespace Taltezo.Rpc.Events
{
    public class NmeaSentenceEventArgs : System.EventArgs
    {
        public NmeaSentenceEventArgs(NmeaSentence s)
        {
            Sentence = s;
            SourceID = 0;
        }

        public NmeaSentenceEventArgs(NmeaSentence s, int source)
        {
            Sentence = s;
            SourceID = source;
        }

        public NmeaSentence Sentence { get; set; }

        public int SourceID { get; set; }

        /// <summary>
        /// Neither constructor sets Port, so it stays 0 unless assigned afterwards.
        /// </summary>
        public int Port { get; set; }
    }
}
