/*
 * Decodes raw sensor output through a native library. A caller describes the expected frame in an
 * MRUVDialogDesc (a token or NMEA string plus up to 24 channel source/format pairs), passes a byte
 * buffer and the output protocol to Decode, and gets decoded channel values back in an
 * MRUVOutData. Decode picks one native entry point per protocol and passes the descriptor and
 * output struct by reference, so the marshaler copies them in and out. It then turns the native
 * uint status into MruDecodingError. The channel arrays are marshaled inline at a fixed size of
 * 24, so field order and array sizes define the layout the native side reads and writes.
 */
using System;
using System.Runtime.InteropServices;
using SolteTor.Helpers;

namespace Taltezo.Sensors.MRUV
{
	/// <summary>
	/// Wraps the external MRUV decoding lib library.
	/// </summary>
	public class MRUVDecoder
	{
		/// <summary>
		/// One channel request: a source ID and the data format expected for it. The format is
		/// stored as a byte, so each marshaled entry is a ushort followed by one byte.
		/// </summary>
		public struct MRUVDialogDescEntry
		{
			public MRUVDialogDescEntry(ushort source, MRUVDataType format)
			{
				_source = source;
				_format = (byte)format;
			}
					
			public ushort Source { get { return _source; }  set { _source = value; } }
			public MRUVDataType Format { get { return (MRUVDataType)_format; } set { _format = (byte)value; } }

			private ushort _source;
			private byte _format;
		}

		/// <summary>
		/// Being a struct, it is copied on assignment and when passed by value, so calling
		/// AddChannel on a copy leaves the original unchanged.
		/// </summary>
		public struct MRUVDialogDesc
		{
			/// <summary>
			/// Each constructor sets either the binary token or the NMEA string and leaves the
			/// other at 0 or empty; no channels exist until AddChannel is called.
			/// </summary>
			public MRUVDialogDesc(byte token)
			{
				_token = token;
				_nmea = string.Empty;
				_channelCount = 0;
				_channels = null;
			}

			public MRUVDialogDesc(string nmea)
			{
				_token = 0;
				_nmea = nmea;
				_channelCount = 0;
				_channels = null;
			}
			
			public byte Token
			{
				get { return _token; }
				set { _token = value; }
			}

			public string Nmea
			{
				get { return _nmea; }
				set { _nmea = value; }
			}

			public void ClearChannels()
			{
				_channels = null;
				_channelCount = 0;
			}

			/// <summary>
			/// Allocates the full 24-slot array on first use and never grows it, so the array
			/// always marshals at the size SizeConst declares. A 25th call indexes past the end and
			/// throws IndexOutOfRangeException; ClearChannels resets the count.
			/// </summary>
			public void AddChannel(ushort source, MRUVDataType format)
			{
				if(_channels == null)
				{
					_channels = new MRUVDialogDescEntry[MRUVMaxChannels];
				}

				_channels[_channelCount].Source = source;
				_channels[_channelCount].Format = format;
				_channelCount++;
			}

			/// <summary>
			/// Returns a fresh copy trimmed to the added channels, so callers cannot alter the
			/// stored entries; with no channels added it returns an empty array.
			/// </summary>
			public MRUVDialogDescEntry[] Channels
			{
				get
				{
					var channels = new MRUVDialogDescEntry[_channelCount];
					if(_channels!=null)
					{
						Array.Copy(_channels, channels, _channelCount);
					}
					else
					{
						channels = new MRUVDialogDescEntry[0];
					}
					return channels;
				}
			}

			private byte _token;
			
			private string _nmea;

			/// <summary>
			/// The marshaler lays fields out in this order: token, NMEA string, count, then 24
			/// inline entries. Reordering them changes what the native decoder receives.
			/// </summary>
			private byte _channelCount;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = MRUVMaxChannels)]
			private MRUVDialogDescEntry[] _channels;
		}

		/// <summary>
		/// Raw uint status codes returned by the native decoders. Decode returns GeneralError for
		/// any code not listed here, and DecodeError when no native call was made.
		/// </summary>
		public enum MruDecodingError : uint
        {
			NoError = 0,
			GeneralError = 0x01011500,
			BadDescVersion = 0x01011501,
			UnexpectedToken = 0x01011502,
			UnexpectedCmd = 0x01011503,
			MissingDataItem = 0x01011504,
			MissingParameter = 0x01011505,
			CmdStatusErr = 0x01011506,
			Checksum = 0x01011507,
			OutdatedSoftware = 0x01011508,
			DecodeError = 0x01011509,
			UnexpectedNMEA = 0x0101150a
		}

		/// <summary>
		/// Pack = 1 removes padding between fields, so the marshaled entry is the source, format
		/// and unstable flag followed directly by the 8-byte value buffer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct MRUVOutDataEntry
		{
			public MRUVOutDataEntry(ushort source, MRUVDataType format)
			{
				_source = source;
				_format = (byte)format;
				_unstable = false;
				// Eight bytes fit every format up to a double. A default-initialized entry has a
				// null buffer, and every value getter then throws.
				_value = new byte[sizeof(double)];
			}

			public ushort Source { get { return _source; } set { _source = value; } }
			public MRUVDataType Format { get { return (MRUVDataType)_format; } set { _format = (byte)value; } }
			public bool Unstable { get { return _unstable; } set { _unstable = value; } }

			/// <summary>
			/// Each setter replaces the buffer with BitConverter output of the value's own size (4
			/// bytes for a float), so reading a wider type afterwards fails. Values use the
			/// machine's byte order.
			/// </summary>
			public float FloatValue { get { return BitConverter.ToSingle(_value,0);} set { _value = BitConverter.GetBytes(value); } }
			public int Int32Value { get { return BitConverter.ToInt32(_value,0);} set { _value = BitConverter.GetBytes(value); } }
			public short Int16Value { get { return BitConverter.ToInt16(_value,0);} set { _value = BitConverter.GetBytes(value); } }
			public ushort UInt16Value { get { return BitConverter.ToUInt16(_value,0);} set { _value = BitConverter.GetBytes(value); } }
			public char CharValue { get { return BitConverter.ToChar(_value,0);} set { _value = BitConverter.GetBytes(value); } }
			/// <summary>
			/// Reads the first two bytes as a char and truncates it to a byte, and writes the value
			/// as a 2-byte short, so bytes FF 00 read as 255 on a little-endian machine.
			/// </summary>
			public byte ByteValue { get { return (byte)BitConverter.ToChar(_value,0);} set { _value = BitConverter.GetBytes((short)value); } }
			public double DoubleValue { get { return BitConverter.ToDouble(_value,0);} set { _value = BitConverter.GetBytes(value); } }
			
			public double Value
			{
				get
				{
					// Picks the typed reader from Format and widens the result to double. Fi8
					// reinterprets the first byte as signed, so 0xFF yields -1 where Fbyte yields
					// 255. Any other format gives NaN.
					switch(Format)
					{
						case MRUVDataType.Fbyte:
							return ByteValue;
						case MRUVDataType.Fi8:
							return (sbyte)_value[0];
						case MRUVDataType.Fi16:
							return Int16Value;
						case MRUVDataType.Fword:
							return UInt16Value;
						case MRUVDataType.Fi32:
							return Int32Value;
						case MRUVDataType.Ffloat:
							return FloatValue;
						case MRUVDataType.Fdouble:
							return DoubleValue;
						default:
							return Double.NaN;
					}
				}
			}

			private ushort _source;
			private byte _format;
			private bool _unstable;
			/// <summary>
			/// SizeConst = 8 makes the marshaler copy exactly eight bytes inline for the value.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			private byte[] _value;
		}
		
		/// <summary>
		/// Used both as the allocation size and as the MarshalAs SizeConst of both channel arrays,
		/// so changing it changes the marshaled size of MRUVDialogDesc and MRUVOutData.
		/// </summary>
		private const int MRUVMaxChannels = 24;
		private const string SwlibDLLFile = "swlibDLL.dll";

		/// <summary>
		/// Every import below shares one signature: the raw buffer, its length by reference so the
		/// native call can report back through it, the descriptor and output struct by reference,
		/// and a uint status. Cdecl has to match how the library exports these functions.
		/// </summary>
		[DllImport(SwlibDLLFile, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "_Mru5pDecode_MRUNormal")]
		private static extern UInt32 Mru5pDecode_MRUNormal(byte[] buffer, ref Int32 bufLen, ref MRUVDialogDesc desc, ref MRUVOutData outData);

		[DllImport(SwlibDLLFile, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "_Mru5pDecode_NMEAP")]
		private static extern UInt32 Mru5pDecode_NMEAP(byte[] buffer, ref Int32 bufLen, ref MRUVDialogDesc desc, ref MRUVOutData outData);

		[DllImport(SwlibDLLFile, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "_Mru5pDecode_NMEAN")]
		private static extern UInt32 Mru5pDecode_NMEAN(byte[] buffer, ref Int32 bufLen, ref MRUVDialogDesc desc, ref MRUVOutData outData);
		
		[DllImport(SwlibDLLFile, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "_Mru5pDecode_SOUNDER")]
		private static extern UInt32 Mru5pDecode_SOUNDER(byte[] buffer, ref Int32 bufLen, ref MRUVDialogDesc desc, ref MRUVOutData outData);
		
		[DllImport(SwlibDLLFile, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "_Mru5pDecode_TSS1")]
		private static extern UInt32 Mru5pDecode_TSS1(byte[] buffer, ref Int32 bufLen, ref MRUVDialogDesc desc, ref MRUVOutData outData);

		[DllImport(SwlibDLLFile, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "_Mru5pDecode_EM3000")]
		private static extern UInt32 Mru5pDecode_EM3000(byte[] buffer, ref Int32 bufLen, ref MRUVDialogDesc desc, ref MRUVOutData outData);

		[DllImport(SwlibDLLFile, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "_Mru5pDecode_ATLAS")]
		private static extern UInt32 Mru5pDecode_ATLAS(byte[] buffer, ref Int32 bufLen, ref MRUVDialogDesc desc, ref MRUVOutData outData);

		[DllImport(SwlibDLLFile, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "_Mru5pDecode_Bin23")]
		private static extern UInt32 Mru5pDecode_Bin23(byte[] buffer, ref Int32 bufLen, ref MRUVDialogDesc desc, ref MRUVOutData outData);

		[DllImport(SwlibDLLFile, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "_Mru5pDecode_Bin25")]
		private static extern UInt32 Mru5pDecode_Bin25(byte[] buffer, ref Int32 bufLen, ref MRUVDialogDesc desc, ref MRUVOutData outData);

		[DllImport(SwlibDLLFile, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "_Mru5pDecode_Bin26")]
		private static extern UInt32 Mru5pDecode_Bin26(byte[] buffer, ref Int32 bufLen, ref MRUVDialogDesc desc, ref MRUVOutData outData);
        
        [DllImport(SwlibDLLFile, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "_Mru5pDecode_PFreeHeave")]
		private static extern UInt32 Mru5pDecode_PFreeHeave(byte[] buffer, ref Int32 bufLen, ref MRUVDialogDesc desc, ref MRUVOutData outData);
        
        [DllImport(SwlibDLLFile, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "_Mru5pDecode_RDIADCP")]
		private static extern UInt32 Mru5pDecode_RDIADCP(byte[] buffer, ref Int32 bufLen, ref MRUVDialogDesc desc, ref MRUVOutData outData);

		/// <summary>
		/// Receives decoded channels from the native decoder. It follows the same
		/// count-plus-24-entry layout and the same add and clear rules as MRUVDialogDesc.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct MRUVOutData
		{
			/// <summary>
			/// Copies out only the first _channelCount entries, giving an empty array when the
			/// count is zero.
			/// </summary>
			public MRUVOutDataEntry[] Channels
			{
				get
				{
					if(_channelCount==0)
					{
						return new MRUVOutDataEntry[0];
					}

					var channelArray = new MRUVOutDataEntry[_channelCount];
					Array.Copy(_channels, channelArray, _channelCount);
					return channelArray;
				}
			}

			public void ClearChannels()
			{
				_channels = null;
				_channelCount = 0;
			}

			public void AddChannel(MRUVOutDataEntry entry)
			{
				if(_channels == null)
				{
					_channels = new MRUVOutDataEntry[MRUVMaxChannels];
				}
				_channels[_channelCount] = entry;
				_channelCount++;
			}

			private byte _channelCount;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = MRUVMaxChannels)]
			private MRUVOutDataEntry[] _channels;
		}

		/// <summary>
		/// Dispatches to one native decoder by protocol. desc is taken by value, so any change the
		/// native call makes to it is not seen by the caller, while outData and len are passed
		/// back.
		/// </summary>
		public static MruDecodingError Decode
		(
			MRUVOutputProtocol protocol,
			byte[] buffer,
			ref int len,
			MRUVDialogDesc desc,
			ref MRUVOutData outData
		)
		{
			// A zero or negative length is rejected before any native call.
			if(len <= 0)
			{
				throw new ArgumentOutOfRangeException("len");
			}
			
			var cbuffer = len;
			// Starts as DecodeError, so a protocol with no case below, such as OFF, returns
			// DecodeError without calling the native library.
			var errorcode = (uint)(MruDecodingError.DecodeError);
			
			switch(protocol)
			{
				case MRUVOutputProtocol.MRUBIN:
					errorcode = Mru5pDecode_MRUNormal(buffer, ref cbuffer, ref desc, ref outData);
					break;
				case MRUVOutputProtocol.NMEAP:
					errorcode = Mru5pDecode_NMEAP(buffer, ref cbuffer, ref desc, ref outData);
			        break;
				case MRUVOutputProtocol.NMEAN:
					errorcode = Mru5pDecode_NMEAN(buffer, ref cbuffer, ref desc, ref outData);
			        break;
				case MRUVOutputProtocol.SOUND:
					errorcode = Mru5pDecode_SOUNDER(buffer, ref cbuffer, ref desc, ref outData);
			        break;
				case MRUVOutputProtocol.TSS1:
                    errorcode = Mru5pDecode_TSS1(buffer, ref cbuffer, ref desc, ref outData);
			        break;
				case MRUVOutputProtocol.EM3000:
					errorcode = Mru5pDecode_EM3000(buffer, ref cbuffer, ref desc, ref outData);
			        break;
				case MRUVOutputProtocol.ATLAS:
					errorcode = Mru5pDecode_ATLAS(buffer, ref cbuffer, ref desc, ref outData);
			        break;
				case MRUVOutputProtocol.BIN23:
					errorcode = Mru5pDecode_Bin23(buffer, ref cbuffer, ref desc, ref outData);
			        break;
				case MRUVOutputProtocol.BIN25:
					errorcode = Mru5pDecode_Bin25(buffer, ref cbuffer, ref desc, ref outData);
			        break;
				case MRUVOutputProtocol.BIN26:
					errorcode = Mru5pDecode_Bin26(buffer, ref cbuffer, ref desc, ref outData);
			        break;
				case MRUVOutputProtocol.PFREE:
                    errorcode = Mru5pDecode_PFreeHeave(buffer, ref cbuffer, ref desc, ref outData);
			        break;
				case MRUVOutputProtocol.RDID:
					errorcode = Mru5pDecode_RDIADCP(buffer, ref cbuffer, ref desc, ref outData);
			        break;
			}

			// Hands back whatever length the native call left in cbuffer; when no case matched, it
			// stays the input length.
			len = cbuffer;

			// Enum.IsDefined needs a value of the enum's underlying uint type, which errorcode is.
			// Any unlisted status becomes GeneralError.
			return Enum.IsDefined(typeof(MruDecodingError), errorcode)
                  ? (MruDecodingError)errorcode
				  : MruDecodingError.GeneralError;
		}
	}
}
