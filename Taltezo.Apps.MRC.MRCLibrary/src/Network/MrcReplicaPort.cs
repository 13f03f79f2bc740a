/*
 * Models replica ports that mirror a serial port, PPS or nothing, each identified by a REPLICA
 * number. Parse reads a line such as 'REPLICA1 COM3TX' into a type, a serial key and a direction,
 * then builds the setup through the constructor, which fixes the name, key and default output
 * fields. Create does the same from values already known. ToConfigString writes the line back, and
 * IsInvalid flags combinations that can't be used. Equality and hashing follow the port number,
 * type, serial key and direction.
 */
using Taltezo.CommonNG.PortSetup;
using Taltezo.CommonNG.PortSetup.Enums;
using Taltezo.Infrastructure.i18n;
using Taltezo.Sensors.MRUV;
using System;
using System.Text.RegularExpressions;

namespace Taltezo.Apps.MRC.MRCLibrary.Network
{
  /// <summary>
  /// The name is 'REPLICA' plus the id, so id 3 gives REPLICA3.
  /// </summary>
  public class MrcReplicaPortKey : PortKey
  {
    public MrcReplicaPortKey(int id)
    {
      Key = id;
      Name = string.Format("REPLICA{0}", id);
    }

    public int Key { get; }

    public string Name { get; }
  }

  /// <summary>
  /// A replica port copies a serial port or PPS. Protocol OFF and interval 1000 are fixed at
  /// construction.
  /// </summary>
  public class MrcReplicaPortSetup : PortSetup, IMrcPortSetup, IEquatable<IMrcPortSetup>
  {
    public enum ReplicaType
    {
      Undefined = 0,
      Serial = 1,
      PPS = 2,
      Off = 3
    }

    /// <summary>
    /// Only one digit may follow REPLICA, and COM takes at most one optional digit. TX or RX must
    /// follow the replicated source with no space between them. The pattern has no end anchor, so
    /// trailing text is ignored.
    /// </summary>
    private const string ReplicaPortPattern = "^(?<PortName>REPLICA\\d{1})\\s+(?<Replicates>(COM\\d{1}?|PPS|OFF))?(?<Direction>(TX|RX))?";

    public int? MeasurementPointID { get; private set; } = 0;

    public string Comment { get; set; } = string.Empty;

    /// <summary>
    /// Name and PortNumber both come from key, and Equals and GetHashCode rely on that.
    /// </summary>
    public MrcReplicaPortSetup(int key)
    {
      var port_key = new MrcReplicaPortKey(key);

      Name = port_key.Name;
      PortKey = port_key;
      PortNumber = key;
      Extrapolate = false;
      Variables = null;
      Token = null;
      Talker = null;
      MeasurementPointID = null;
      Protocol = MRUVOutputProtocol.OFF;
      Interval = 1000;
    }

    public ReplicaType Type { get; set; }

    public SerialPortKey Replicates { get; set; }

    public static MrcReplicaPortSetup Create(int key, ReplicaType type, SerialPortKey replicates, PortDirection direction)
    {
      return new MrcReplicaPortSetup(key)
        {Type = type, Replicates = replicates, Direction = direction};
    }

    /// <summary>
    /// Each rejected case returns null with parseError set. For example, 'REPLICA1 COM3TX' gives
    /// key 1, Serial, COM3 and Output, while 'REPLICA2 OFF' gives Off with an Undefined direction.
    /// </summary>
    public static MrcReplicaPortSetup Parse(string candidate, out string parseError)
    {
      parseError = string.Empty;

      if (string.IsNullOrEmpty(candidate))
      {
        parseError = "Nothing to parse";
        return null;
      }

      var match = Regex.Match(candidate.Trim(), ReplicaPortPattern);

      if (!match.Success)
      {
        parseError = $"'{candidate}' does not match RegEx pattern";
        return null;
      }

      var pName = "PortName";

      if (!match.Groups[pName].Success)
      {
        parseError = $"Port name undefined: '{candidate}'";
        return null;
      }

      var name = match.Groups[pName].Value;

      // Because the pattern allows a single digit, the key is always 0 to 9.
      if (name.Length < 8 || !int.TryParse(name.Substring(7), out var key))
      {
        parseError = $"{name.Substring(0, 7)}: Replica ID missing";
        return null;
      }

      var type = ReplicaType.Undefined;
      SerialPortKey replicates = null;
      var direction = PortDirection.Undefined;

      var replicated = match.Groups[nameof(MrcReplicaPortSetup.Replicates)].Value;

      if (string.IsNullOrEmpty(replicated))
      {
        parseError = $"{name}: Replication undefined";
        return null;
      }

      switch(replicated.Substring(0,3))
      {
        // ReSharper disable once StringLiteralTypo
        case "COM":

          type = ReplicaType.Serial;

          // 'COM' alone fails TryParse on the empty remainder. COM9 matches the pattern but falls
          // outside 1 to 8.
          if (!int.TryParse(replicated.Substring(3), out var com) || com < 1 || com > 8)
          {
            parseError = $"{name}: Illegal COM Replication";
            return null;
          }

          var direction_match = match.Groups["Direction"].Value;

          if (string.IsNullOrEmpty(direction_match))
          {
            parseError = $"{name}: Illegal direction '{direction_match}'";
            return null;
          }

          replicates = new SerialPortKey(replicated);
          // Any direction other than TX, which can only be RX here, becomes Input.
          direction = Equals(direction_match, "TX") ? PortDirection.Output : PortDirection.Input;

          break;

        case "OFF":

          type = ReplicaType.Off;
          direction = PortDirection.Undefined;
          break;

        case "PPS":

          // PPS keeps the Undefined direction and has no serial key.
          type = ReplicaType.PPS;
          break;

        default:
          // The pattern admits only COM, PPS or OFF, so this branch is reached only if the pattern
          // and this switch disagree.
          throw new ArgumentException("Logic error", nameof(candidate));
      }

      return new MrcReplicaPortSetup(key ){ Type = type, Replicates = replicates, Direction = direction};
    }

    /// <summary>
    /// A serial replica is usable only as an output, so 'REPLICA1 COM3RX' parses but is invalid.
    /// PPS is always invalid; Off and Undefined never are.
    /// </summary>
    public override bool IsInvalid => Type switch
    {
      ReplicaType.Serial when PortKey == null || Direction != PortDirection.Output => true,
      ReplicaType.PPS => true,
      _ => false
    };

    public string Name { get; }

    public int PortNumber { get; private set; }

    public MRUVOutputProtocol Protocol { get; private set; }

    public int Interval { get; private set; }

    public int? Token { get; private set; }

    public string Talker { get; private set; }

    public bool Extrapolate { get; private set; }

    public string Variables { get; private set; }

    public override string ToConfigString()
    {
      string replicated = string.Empty;

      switch (Type)
      {
        case ReplicaType.PPS:
          replicated = "PPS";
          break;
        // Undefined is written as OFF, so the line parses back as Off.
        case ReplicaType.Undefined:
        case ReplicaType.Off:
          replicated = "OFF";
          break;
        case ReplicaType.Serial:
          // Any direction other than Output writes RX. For example, a COM3 output replica gives
          // REPLICA1 padded to 14 and then COM3TX.
          replicated = Replicates.PortName + (Direction == PortDirection.Output ? "TX" : "RX");
          break;
      }

      return $"{Name,-14} {replicated}";
    }

    public void SetDirection(PortDirection direction)
    {
      Direction = direction;
    }

    public override string ToDisplayString()
    {
      switch (Type)
      {
        case ReplicaType.PPS:
          return $"{Name} replicates PPS {Direction}";
        case ReplicaType.Undefined:
          return $"{Name} is undefined";
        case ReplicaType.Off:
          return $"{Name} is not in use";
        case ReplicaType.Serial:
          return ($"{Name} replicates {(Direction == PortDirection.Output ? "output from" : "input to")} {Replicates.PortName}");
        default:
          // Only a Type value outside the enum's named members reaches this throw.
          throw new System.NotImplementedException($"Support for {Type} not implemented");
      }
    }

    public override PortDirection Direction { get; set; } = PortDirection.Undefined;
    public bool Equals(IMrcPortSetup other)
    {
      if (!(other is MrcReplicaPortSetup setup))
      {
        return false;
      }

      if (Type != setup.Type)
      {
        return false;
      }

      // Non-serial replicas of the same type compare equal when they share a port.
      if (Type != ReplicaType.Serial)
      {
        return PortNumber == setup.PortNumber;
      }

      // Keys are compared by value, so separately parsed ports with the same
      // text are equal.
      return PortNumber == setup.PortNumber && Equals(Replicates, setup.Replicates) && Direction == setup.Direction;
    }

    public override bool Equals(object obj)
    {
      if (obj == null) return false;
      // ReSharper disable once ArrangeRedundantParentheses
      if (ReferenceEquals(this, obj)) return true;
      return obj.GetType() == GetType() && Equals((MrcReplicaPortSetup) obj);
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // Name comes from the same key as PortNumber, so replicas that Equals treats as equal get
        // the same hash.
        return ((Name != null ? Name.GetHashCode() : 0) * 397) ^ PortNumber;
      }
    }

    PortKey IMrcPortSetup.PortKey => PortKey;
  }
}
