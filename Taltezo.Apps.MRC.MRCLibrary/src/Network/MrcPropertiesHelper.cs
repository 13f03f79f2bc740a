/*
 * Builds the output-protocol part of a configuration line from a protocol specification. The line
 * starts with the protocol name padded to eight characters. Unless it stops early, it then adds
 * the interval, a fix-quality field for NMEAN only, a talker and space-separated variables. A
 * negative interval, OFF or LISTEN produce the padded name alone.
 */
using System.Linq;
using System.Text;
using Taltezo.CommonNG.PortSetup;
using Taltezo.CommonNG.PortSetup.Enums;
using Taltezo.Infrastructure.i18n;
using Taltezo.Sensors.MRUV;

namespace Taltezo.Apps.MRC.MRCLibrary.Network
{
  public static class MrcPropertiesHelper
  {
    public static string OutputProtocolFormat(IMrcProtocolSpecification p)
    {
      var config = new StringBuilder();

      config.Append($"{p.Protocol,-8}");

      if (p.Interval < 0)
      {
        return config.ToString();
      }

      string talker;
      var fix_quality = string.Empty;
      var variables = string.Empty;

      // Assumed mapping: UVX, PPP, NMEA, UVPC and UVPC_RTK are not in MRUVOutputProtocol.
      switch(p.Protocol)
      {
        // OFF and LISTEN never carry more than the protocol name.
        case MRUVOutputProtocol.OFF:
        case MRUVOutputProtocol.LISTEN:
          return config.ToString();
        case MRUVOutputProtocol.NMEAN:
          fix_quality = p.Location.HasValue ? p.Location.ToString() : string.Empty;
          talker = string.IsNullOrEmpty(p.Talker) ? "HE" : p.Talker;
          variables = string.Join(" ", p.Variables.ToArray());
          break;
        case MRUVOutputProtocol.NMEAP:
        case MRUVOutputProtocol.MRUBIN:
          // An NMEAP or MRUBIN talker falls back to token 10 when no token is set.
          talker = p.Token.HasValue ? p.Token.ToString() : "10";
          variables = string.Join(" ", p.Variables.ToArray());
          break;
        default:
          // Other protocols use the location as the talker and send no variables; without a
          // location the talker column is left out.
          talker = p.Location.HasValue ? p.Location.ToString() : string.Empty;
          break;
      }

      // The interval is right-aligned in nine columns. Example: NMEAN, interval 100, location 2,
      // no talker, variables A and B gives the padded name, then the interval, ' 2', '  HE' and '
      // A B'.
      config.Append($" {p.Interval,9}".ToString(ENFormat.FrameworkCulture));

      if (p.Protocol == MRUVOutputProtocol.NMEAN)
      {
        config.Append($" {fix_quality,1}");
      }

      if (!string.IsNullOrEmpty(talker))
      {
        config.Append($" {talker,3}");
      }

      if (!string.IsNullOrEmpty(variables))
      {
        config.Append("  " + variables);
      }

      return config.ToString();
    }
  }
}
