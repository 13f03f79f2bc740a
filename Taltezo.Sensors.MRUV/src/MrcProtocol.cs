/*
 * Parses one line of text configuration for a sensor output into a protocol, interval, optional
 * location, NMEA talker, token and variable list. Parse resets every property, splits off a '#'
 * comment, and treats empty or SILENT lines as the OFF protocol. It resolves the first word
 * through MRUVProtocol.TryParse, which accepts either an enum name or one of six numeric codes. It
 * then hands the words to one of three section parsers chosen by protocol; each fills the
 * properties and reports failure through a message string. MRUVProtocol.Parse is a separate,
 * case-insensitive name lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using log4net;
using SolteTor.Helpers;

namespace Taltezo.Sensors.MRUV
{
	public class MrcProtocol : IMrcProtocolSpecification
	{
		private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

		public MRUVOutputProtocol Protocol { get; private set; }
		public int Interval { get; private set; }
		public int? Location { get; private set; }
		public string Talker { get; private set; }
		public int? Token { get; private set; }
		public List<string> Variables { get; private set; }
		
		/// <summary>
		/// Defaults to OFF with an empty talker; Location stays null.
		/// </summary>
		public MrcProtocol()
		{
			Protocol = MRUVOutputProtocol.OFF;
			Interval = 0;
			Talker = string.Empty;
			Token = null;
			Variables = new List<string>();
		}

		/// <summary>
		/// Variables is split on spaces and commas with empty entries dropped, so "1, 2 3" gives
		/// three entries. No range checks are applied here.
		/// </summary>
		public MrcProtocol
		(
			MRUVOutputProtocol protocol,
			int interval,
			int? location,
			string talker,
			int? token,
			string variables
		)
		{
			Protocol = protocol;
			Interval = interval;
			Location = location;
			Talker = talker;
			Token = token;
			Variables = string.IsNullOrEmpty(variables)
				? new List<string>()
				: variables
					  .Split(" ,".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
					  .ToList();
		}

		public const char CommentIndicator = '#';
		public const string DataTypeIndicators = "FDLW";

		/// <summary>
		/// Properties are reset first, so after a failed parse they hold only what was set before
		/// the failure, and Talker is null rather than empty.
		/// </summary>
		public bool Parse(string candidate, out string comment, out string message)
		{
			message = string.Empty;
			comment = string.Empty;
			Protocol = MRUVOutputProtocol.OFF;
			Interval = 0;
			Location = null;
			Talker = null;
			Token = null;
			Variables = new List<string>();

			// Strip out any comments
			int commentIndex = candidate.IndexOf(CommentIndicator);
			// Only a '#' after the first character is stripped. A line starting with '#' keeps it
			// and then fails as an unknown protocol.
			if(commentIndex>0)
			{
				comment = candidate.Substring(commentIndex + 1).Trim();
				candidate = candidate.Substring(0, commentIndex).Trim();
			}

			// Empty messages are silence
			if(string.IsNullOrWhiteSpace(candidate) || candidate.Trim().Equals("SILENT"))
			{
				return true;
			}

			// parts is never empty here because blank lines returned above, so parts[0] is safe
			// and TryParse never sees an empty string.
			var parts = candidate.Split(" \t".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			
			MRUVOutputProtocol proto;
			if(!MRUVProtocol.TryParse(parts[0], out proto))
			{
				message = parts[0] + " is not a valid protocol";
				return false;
			}
			Protocol = proto;
			
			switch(proto)
			{
				case MRUVOutputProtocol.NMEAN:
					return ParseNMEAN(parts, out message);

				// MRUBIN lines use the same interval, token and variable layout as NMEAP.
				case MRUVOutputProtocol.MRUBIN:
				case MRUVOutputProtocol.NMEAP:
					return ParseNMEAP(parts, out message);

				case MRUVOutputProtocol.OFF:
				case MRUVOutputProtocol.LISTEN:
					return true;

				default:
					return ParseProtocolSection(proto, parts, out message);
			}
		}

		private bool ValidateAndSetInterval(string str, out string message)
		{
			int intervalCandidate;
			if(!int.TryParse(str, out intervalCandidate))
			{
				message = "Unable to parse interval from '" + str + "'";
				return false;
			}

			message = string.Empty;
			
			if(!ValidateInterval(intervalCandidate, out message))
			{
				return false;
			}

			Interval = intervalCandidate;
			return true;
		}
		
		/// <summary>
		/// 0 is accepted; any other value below 5, including negatives, is rejected, so 3 fails and
		/// 5 passes.
		/// </summary>
		private bool ValidateInterval(int val, out string message)
		{
			message = string.Empty;
			
			if(val==0)
			{
				return true;
			}

			if(val<5)
			{
				message = string.Format("{0} is not a valid message interval", val);
				return false;
			}

			return true;
		}

		public bool ParseProtocolSection(MRUVOutputProtocol p, string[] fields, out string message)
		{
			message = string.Empty;
			
			if(fields.Length<2)
			{
				message = "Incomplete field list for " + EnumHelper.Description(p);
				return false;
			}

			if(!ValidateAndSetInterval(fields[1], out message))
			{
				return false;
			}

			// Location defaults to 0 when absent; a bad or out-of-range value returns false.
			int location = 0;
			// Example: "TSS1 10" leaves Location 0, "TSS1 10 2" sets it to 2, and "TSS1 10 7"
			// fails the range check. Fields past the third are ignored.
			if (fields.Length > 2 && !int.TryParse(fields[2], out location))
			{
				message = "Unable to parse measurement point ID from '" + fields[2] + "'";
				return false;
			}
			if(location < 0 || location > 3)
			{
				message = "Valid Location range is [0,3]";
				return false;
			}
			Location = location;

			return true;
		}

		public bool ParseNMEAN(string[] fields, out string message)
		{
			message = string.Empty;
			
			// Requiring four fields also keeps every fields[fieldPos] read below in range, since
			// fieldPos reaches at most 3 before the loop.
			if (fields.Length<4)
			{
				message = "Incomplete field list for NMEAN message";
				return false;
			}

			int fieldPos = 1;
			if(!ValidateAndSetInterval(fields[fieldPos], out message))
			{
				return false;
			}
			fieldPos++;
			
			// Location is read if present, but not used any further
			int location = 0;
			// A field of digits, or one starting with '-', is taken as the location and consumed.
			// Otherwise location stays 0 and the field is read as the talker, so "NMEAN 10 HE 3"
			// gives location 0; a digit-only variable in that position is taken as a location
			// instead.
			if (fields[fieldPos].All(char.IsDigit) || fields[fieldPos][0] == '-') {
				location = int.Parse(fields[fieldPos]);
				fieldPos++;
			}
			if (location < 0 || location > 3) {
				message = location + " is an invalid location indicator. Valid range is [0,3]";
				return false;
			}
			Location = location;

			// Read talker if available
			// eg. HE
			string talkerCandidate = fields[fieldPos];
			
			// Example: "NMEAN 10 1 HE 3 4" sets Talker to HE and Variables to 3, 4. A longer field
			// is not consumed and becomes the first variable; a one-character field leaves Talker
			// null and is also kept as a variable.
			if(talkerCandidate.Length == 2)
			{
				if(!talkerCandidate.All(char.IsLetter))
				{
					message = fields[fieldPos] + " is not a valid NMEA talker ID.";
					return false;
				}
                
				Talker = talkerCandidate;
				fieldPos++;
			}
			else if (talkerCandidate.Length > 2)
			{
				//variable list - default to HE
				Log.Warn("No talker in NMEAN - assuming HE");
				Talker = "HE";
			}

			// Read variables
			for(int i = fieldPos; i < fields.Length; i++)
			{
				if(fields[i][0] == CommentIndicator)
				{
					break;
				}

				Variables.Add(fields[i]);
			}
			
			return true;
		}

		public bool ParseNMEAP(string[] fields, out string message)
		{
			message = string.Empty;
			
			if (fields.Length < 4)
			{
				message = "Incomplete field list for NMEAN message";
				return false;
			}

			int fieldPos = 1;

			int cint;
			// Unlike ValidateInterval, this rejects 0: the interval must parse and be at least 5.
			if(!int.TryParse(fields[fieldPos], out cint) || cint<5)
			{
				message = fields[fieldPos] + " is not a valid interval";
				return false;
			}
			Interval = cint;
			fieldPos++;

			// Read token
			int ptoken;
			if(!int.TryParse(fields[fieldPos], out ptoken))
			{
				message = fields[fieldPos] + " is not a valid token";
				return false;
			}
			Token = ptoken;
			fieldPos++;

			// Iterate Variable IDs
			for(int i = fieldPos; i < fields.Length; i++)
			{
				if(fields[i][0] == CommentIndicator)
				{
					break;
				}

				var cand = fields[i];

				// Check last character is F, D, L or W
				if(!cand.All(char.IsDigit) && !DataTypeIndicators.Contains(cand[cand.Length - 1]))
				{
					message = cand + " is an invalid variable ID";
					return false;
				}
				Variables.Add(cand);
			}

			return true;
		}
	}

	public static class MRUVProtocol
	{
		/// <summary>
		/// Case-insensitive name match. An unmatched name falls through FirstOrDefault to the
		/// enum's zero value. Numeric codes are not handled here.
		/// </summary>
		public static MRUVOutputProtocol Parse(string candidate)
		{
			if(string.IsNullOrEmpty(candidate))
			{
				return MRUVOutputProtocol.OFF;
			}

			return Enum.GetValues(typeof(MRUVOutputProtocol)).Cast<object>()
			           .Where(proto => candidate.Equals(proto.ToString(), StringComparison.OrdinalIgnoreCase))
			           .Cast<MRUVOutputProtocol>().FirstOrDefault();
		}
				
		/// <summary>
		/// Throws on null or empty input rather than returning false. Numbers go only through the
		/// fixed map below, so "3" returns false; names use the case-sensitive Enum.TryParse, so
		/// "nmean" fails.
		/// </summary>
		public static bool TryParse(string candidate, out MRUVOutputProtocol protocol)
		{
			protocol = MRUVOutputProtocol.OFF;
			if(string.IsNullOrEmpty(candidate))
			{
				throw new ArgumentNullException("candidate");
			}

			int numCandidate;
			if(int.TryParse(candidate, out numCandidate))
			{
                switch(numCandidate)
				{
					case 0:
						protocol = MRUVOutputProtocol.MRUBIN;
						break;
					case 1:
						protocol = MRUVOutputProtocol.NMEAP;
						break;
					case 2:
						protocol = MRUVOutputProtocol.SOUND;
						break;
					case 4:
						protocol = MRUVOutputProtocol.EM3000;
						break;
					case 8:
						protocol = MRUVOutputProtocol.ATLAS;
						break;
					case 10:
						protocol = MRUVOutputProtocol.RDID;
						break;
                    default:
						return false;
				}
				return true;
			}

			MRUVOutputProtocol candEnum;
			if(!Enum.TryParse(candidate, out candEnum))
			{
				return false;
			}
			
			protocol = candEnum;
			return true;
		}
	}
}
