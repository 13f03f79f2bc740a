/*
 * Parses, builds, compares and formats analog ports described by a channel, source ID, option,
 * gain and offset. Parse matches one configuration line against a regex built on first use, pulls
 * out the fields and hands them to Create, which derives PortNumber from the channel text after
 * its first three characters. ToConfigString writes the same fields back in fixed-width columns,
 * and ToDisplayString gives a one-line summary. Direction, Extrapolate, Variables, Protocol, Token
 * and Talker have fixed getters, so every port reads as an analog output.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text.RegularExpressions;
using Taltezo.CommonNG.PortSetup;
using Taltezo.CommonNG.PortSetup.Enums;
using Taltezo.Infrastructure.i18n;
using Taltezo.Sensors.MRUV;
using ValueType = Taltezo.CommonNG.PortSetup.Enums.AnalogValueType;
// ReSharper disable InconsistentNaming

namespace Taltezo.Apps.MRC.MRCLibrary.Network
{
  public class MrcAnalogPortSetup : Taltezo.CommonNG.PortSetup.AnalogPortSetup, IMrcPortSetup, IEquatable<IMrcPortSetup>
  {
    /// <summary>
    /// Stays null until the first Parse call builds it; later calls reuse the same instance.
    /// </summary>
    public static Regex MRCAnalogRegex { get; private set; } = null;

    public int? MeasurementPointID { get; private set; } = 0;

    public string Comment { get; set; } = string.Empty;

    public MrcAnalogPortSetup(string name) : base(name)
    {
    }

    public ushort SourceID { get; set; }

    public int Option { get; set; }

    /// <summary>
    /// Fixed capability flags: the channel name can't be edited, only the PWL port type and the
    /// Angle value type are offered, and no interval applies.
    /// </summary>
    public override bool ChannelIsReadOnly => true;

    public override Taltezo.CommonNG.PortSetup.Enums.AnalogPortType SupportedTypes => Taltezo.CommonNG.PortSetup.Enums.AnalogPortType.PWL;

    public override Taltezo.CommonNG.PortSetup.Enums.AnalogValueType SupportedValueTypes => AnalogValueType.Angle;

    public override bool IntervalAvailable => false;

    public string Name => Channel;

    /// <summary>
    /// Set only by Create, from the channel text after its first three characters, so ANA12 gives
    /// 12.
    /// </summary>
    public int PortNumber { get; private set; }

    /// <summary>
    /// Returns null with parseError set when the trimmed line doesn't match, otherwise the port
    /// from Create, or null if Create fails. Example: 'ANA2 1 123 1.5 -0.25' gives channel ANA2,
    /// option 1, source 123, gain 1.5, offset -0.25 and PortNumber 2. The pattern allows an L after
    /// the source and an optional EXP before the gain, and ignores anything after the offset.
    /// </summary>
    public static MrcAnalogPortSetup Parse(string candidate, out string parseError)
    {
      parseError = string.Empty;

      if (MRCAnalogRegex == null)
      {
        MRCAnalogRegex = new Regex(
          @"^(?<Channel>ANA\d+)\s+(?<Option>\d)\s+(?<Source>\d{1,5})L?(?:\s+(?<Extrapolate>EXP))?\s+(?<Gain>-?\d+(?:\.\d+)?)\s+(?<Offset>-?\d+(?:\.\d+)?).*$");
      }

      // Trimming lets lines with leading or trailing spaces pass the ^ and $ anchors; a null
      // candidate throws a NullReferenceException here.
      var h = MRCAnalogRegex.Matches(candidate.Trim());

      if (h.Count == 0)
      {
        parseError = "'" + candidate + "' does not match RegEx pattern";
        return null;
      }

      var m = h[0];

      MrcAnalogPortSetup port = null;
      var name = m.Groups["Channel"].Value; // ANA0
      // The pattern allows up to five digits, so a source above 65535 makes ushort.Parse throw an
      // OverflowException, which Parse does not catch.
      var source = ushort.Parse(m.Groups["Source"].Value, NumberStyles.Integer);
      var option = int.Parse(m.Groups["Option"].Value, NumberStyles.Integer);
      var extrapolate = m.Groups["Extrapolate"].Value;

      if (m.Groups["Gain"].Length > 0)
      {
        var gain = ENFormat.StringToDouble(m.Groups["Gain"].Value);
        var offset = ENFormat.StringToDouble(m.Groups["Offset"].Value);
        port = Create(name, source, option, gain, offset, !string.IsNullOrEmpty(extrapolate));
      }

      if (port == null)
      {
        return port;
      }

      // The returned port is set to Angle values and the Output direction.
      port.ValueType = AnalogValueType.Angle;
      port.Direction = PortDirection.Output;
      return port;
    }

    /// <summary>
    /// Builds a PWL port from gain and offset. It returns null when an ArgumentException is thrown,
    /// for example by Substring on a channel shorter than three characters, because
    /// ArgumentOutOfRangeException derives from ArgumentException. Non-numeric or empty text after
    /// the prefix makes int.Parse throw a FormatException, which is not caught.
    /// </summary>
    public static MrcAnalogPortSetup Create(string channel, ushort source, int option, double gain, double offset, bool extrapolate = false)
    {
      try
      {
        return new MrcAnalogPortSetup(channel)
        {
          SourceID = source,
          Option = option,
          Gain = gain,
          Offset = offset,
          Type = Taltezo.CommonNG.PortSetup.Enums.AnalogPortType.PWL,
          ValueType = AnalogValueType.Angle,
          PortNumber = int.Parse(channel.Substring(3)),
          Extrapolate = false
        };
      }
      catch (System.ArgumentException)
      {
        return null;
      }
    }

    /// <summary>
    /// Builds an Industrial port bounded by minValue and maxValue with the given value type. It
    /// derives PortNumber and returns null in the same way as the gain and offset overload.
    /// ToDisplayString reports Industrial ports as not supported.
    /// </summary>
    public static MrcAnalogPortSetup Create(string channel, ushort source, int option, double minValue, double maxValue, ValueType type, bool extrapolate = false)
    {
      try
      {
        return new MrcAnalogPortSetup(channel)
        {
          SourceID = source,
          Option = option,
          MinValue = minValue,
          MaxValue = maxValue,
          ValueType = type,
          Type = Taltezo.CommonNG.PortSetup.Enums.AnalogPortType.Industrial,
          PortNumber = int.Parse(channel.Substring(3)),
          Extrapolate = false
        };
      }
      catch(System.ArgumentException)
      {
        return null;
      }
    }

    /// <summary>
    /// SourceID is zero-padded to three digits, and gain and offset use four decimals. So option 1,
    /// source 7, gain 1.5 on ANA2 shows 'ANA2: 007 Gain:1.5000 Offset:…'.
    /// </summary>
    public override string ToDisplayString()
    {
      // Shows the channel's own name, so channel 'ANA2' displays as ANA2. Option 0 shows the output
      // as OFF.
      return Type != Taltezo.CommonNG.PortSetup.Enums.AnalogPortType.Industrial
        ? $"{Name}: {(Option == 0 ? "OFF" : $"{SourceID:000} Gain:{ENFormat.DoubleToString(Gain, "0.0000")} Offset:{ENFormat.DoubleToString(Offset, "0.0000")}")}"
        : $"{Name}: {Type} is not supported by MRC+";
    }

    public override string ToConfigString()
    {
      // Columns are the channel left-aligned in 14, the option in 2, the source in 3, and gain and
      // offset right-aligned in 10 with four decimals. So ANA2, 1, 123, 1.5, -0.25 ends in ' 1 123
      // 1.5000    -0.2500'.
      return $"{Channel,-14} {Option,2} {SourceID,3} {ENFormat.DoubleToString(Gain, "0.0000"),10} {ENFormat.DoubleToString(Offset, "0.0000"),10}";
    }

    public void SetDirection(PortDirection direction)
    {
      Direction = direction;
    }

    public override PortDirection Direction { get => PortDirection.Output ; set {} }

    /// <summary>
    /// Fixed values for the IMrcPortSetup members: protocol ANALOG, no token and an empty talker.
    /// </summary>
    public MRUVOutputProtocol Protocol => MRUVOutputProtocol.ANALOG;

    public int? Token => null;

    public string Talker => string.Empty;

    public bool Extrapolate { get => false; set {} }

    public string Variables { get => string.Empty; set {} }
    #region Equals

    public bool Equals(IMrcPortSetup other)
    {
      return other is MrcAnalogPortSetup p && Equals(p);
    }

    /// <summary>
    /// Gain and offset count as equal when they differ by less than 0.001, so 1.0 and 1.0005 match.
    /// The channel name is not compared directly, only the PortNumber derived from it.
    /// </summary>
    protected bool Equals( MrcAnalogPortSetup other)
    {
      return SourceID == other.SourceID && Option == other.Option && PortNumber == other.PortNumber && Extrapolate == other.Extrapolate &&
             (Math.Abs(Gain - other.Gain) < 0.001 && Math.Abs(Offset - other.Offset) < 0.001);
    }

    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      // ReSharper disable once ArrangeRedundantParentheses
      if (ReferenceEquals(this, obj)) return true;
      // Requires exactly the same runtime type, so an instance of a derived class never equals a
      // plain MrcAnalogPortSetup.
      return obj.GetType() == GetType() && Equals((MrcAnalogPortSetup) obj);
    }

    public override int GetHashCode()
    {
      return Name.GetHashCode();
    }

    /// <summary>
    /// These explicit implementations return the inherited PortKey and Interval.
    /// </summary>
    PortKey IMrcPortSetup.PortKey => this.PortKey;

    int IMrcPortSetup.Interval => this.Interval;

    #endregion

  }
}
