/*
 * Contract for parsing a protocol specification string and exposing its protocol, interval,
 * talker, optional location and token, and variable names.
 */
using System.Collections.Generic;

namespace Taltezo.Sensors.MRUV
{
    public interface IMrcProtocolSpecification
    {
        bool Parse(string candidate, out string comment, out string message);
        MRUVOutputProtocol Protocol { get; }
        int Interval { get; }
        int? Location { get; }
        string Talker { get; }
        int? Token { get; }
        List<string> Variables { get; }
    }
}
