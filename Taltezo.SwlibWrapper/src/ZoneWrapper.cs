/*
 * Wraps a single zone object that lives in unmanaged memory and is reached only through the
 * pointer in _nativeZone, which every method here shares. A caller first runs one of the
 * Initialize overloads to allocate that zone, optionally filling it from a serialized byte buffer.
 * The caller then reads or changes its fields through the getter and setter pairs, each a direct
 * call into the native library. Write serializes the zone back into bytes, and Dispose releases
 * the native memory and clears the pointer.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Taltezo.SwlibWrapper.Geometry;

namespace Taltezo.SwlibWrapper.Zones
{
	/// <summary>
	/// Wrapper for Zones.
	/// </summary>
	public sealed class ZoneWrapper : IZoneWrapper, IDisposable
	{
	    #region Constants

        /// <summary>
        /// Integer codes for the three zone shapes, 1 to 3; GetShape and SetShape exchange the
        /// shape as a plain int.
        /// </summary>
        public const int ZoneShapePolygonValue = 1;
        public const int ZoneShapeRectangleValue = 2;
        public const int ZoneShapeCircleValue = 3;

        /// <summary>
        /// Integer codes for four zone meta types, 1 to 4, kept as plain ints like the shape codes
        /// above.
        /// </summary>
        public const int ZoneMetaTypeStandByValue = 1;
        public const int ZoneMetaTypeAorValue = 2;
        public const int ZoneMetaTypeNoGoValue = 3;
        public const int ZoneMetaTypeUserDefinedValue = 4;

        #endregion

        #region P/Invoke

        /// <summary>
        /// Every import below binds to this library with the C calling convention, and string
        /// arguments are marshalled as ANSI char pointers.
        /// </summary>
        private const string SWLIBDLLFILE = "swlibDLL.dll";

        /// <summary>
        /// Parses up to bytesToRead bytes of bufferArray into the given zone and returns a status
        /// code that the Initialize overloads hand back to the caller as int.
        /// </summary>
        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern uint ZoneDLL_readZoneSpecFromBuffer(IntPtr zone, [In, Out] byte[] bufferArray, ushort bytesToRead);

        /// <summary>
        /// Serializes the zone into buffer, capped at bufferSize, and reports the bytes used
        /// through bytesWritten; doUpdateCounter is passed as an int flag rather than a bool.
        /// </summary>
        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern uint ZoneDLL_writeZoneSpecToBuffer(IntPtr zone, [In, Out] byte[] buffer, ushort bufferSize, int doUpdateCounter, out ushort bytesWritten);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr ZoneDLL_AllocateZoneArray(ushort numberOfElements, ushort numberOfPoints);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr ZoneDLL_AllocateZone(ushort numberOfPoints);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ZoneDLL_FreeZone(IntPtr zone);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ZoneDLL_FreeZoneArray(ushort numberOfElements, IntPtr spec);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern uint ZoneDLL_GetMmsi(IntPtr zone);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ZoneDLL_SetMmsi(IntPtr zone, uint mmsi);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern byte ZoneDLL_GetId(IntPtr zone);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ZoneDLL_SetId(IntPtr zone, byte id);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr ZoneDLL_GetName(IntPtr zone);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ZoneDLL_SetName(IntPtr zone, string name);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr ZoneDLL_GetDescription(IntPtr zone);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ZoneDLL_SetDescription(IntPtr zone, string description);

        /// <summary>
        /// The native side returns an int, which GetIsDefined turns into a bool by comparing with
        /// zero; GetDistribute works the same way.
        /// </summary>
        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int ZoneDLL_GetIsDefined(IntPtr zone);

        /// <summary>
        /// With no MarshalAs attribute, a bool parameter is marshalled as a 4-byte Win32 BOOL, 1 or
        /// 0, so the setters pass C# bool directly.
        /// </summary>
        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ZoneDLL_SetIsDefined(IntPtr zone, bool isDefined);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int ZoneDLL_GetDistribute(IntPtr zone);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ZoneDLL_SetDistribute(IntPtr zone, bool doDistribute);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int ZoneDLL_GetAreaType(IntPtr zone);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ZoneDLL_SetAreaType(IntPtr zone, int areaType);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int ZoneDLL_GetShape(IntPtr zone);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ZoneDLL_SetShape(IntPtr zone, int shape);

        /// <summary>
        /// The three coordinates come back through out parameters, filled by the native call.
        /// </summary>
        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ZoneDLL_GetOrigo([In]IntPtr zone, out double lat, out double lon, out double altitude);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ZoneDLL_SetOrigo([In]IntPtr zone, double lat, double lon, double altitude);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern float ZoneDLL_GetCircleRadius(IntPtr zone);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ZoneDLL_SetCircleRadius(IntPtr zone, float radius);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern ushort ZoneDLL_GetCrc(IntPtr zone);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern byte ZoneDLL_GetRevision(IntPtr zone);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ZoneDLL_SetRevision(IntPtr zone, byte revision);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr ZoneDLL_GetPolygon(IntPtr zone);

        /// <summary>
        /// Returns a nonzero error code on failure, which SetPolygon converts into an exception.
        /// </summary>
        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern uint ZoneDLL_SetPolygon(IntPtr zone, IntPtr polygonHandle);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern byte ZoneDLL_GetColorCode(IntPtr zone);

        [DllImport(SWLIBDLLFILE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ZoneDLL_SetColorCode(IntPtr zone, byte colorCode);

        #endregion

        #region Member variables

        /// <summary>
        /// Pointer to the native zone; IntPtr.Zero means it has not been allocated yet or has been
        /// freed by Dispose.
        /// </summary>
        private IntPtr _nativeZone = IntPtr.Zero;
        /// <summary>
        /// Set to true by Dispose.
        /// </summary>
        private bool isDisposed;

        #endregion

        #region Initialization

        /// <summary>
        /// Initializes a zone by allocating a native Zone element and reading it from the buffer.
        /// Allocates up to 100 points by default.
        /// </summary>
        public int Initialize(byte[] buffer, UInt16 maxNumberOfPoints = 100)
        {
            // Allocates the native zone first, so the read below has a target; a failed allocation
            // throws before any bytes are parsed.
            Initialize(maxNumberOfPoints);

            // The whole buffer length is passed as ushort, so the buffer must not exceed 65535
            // bytes; the cast keeps only the low 16 bits, for example 70000 becomes 4464.
            return (int)ZoneDLL_readZoneSpecFromBuffer(_nativeZone,
                                                       buffer,
                                                       (ushort)buffer.Length);
        }

        /// <summary>
        /// Initializes a zone with data from a possibly partial data buffer
        /// </summary>
        public int InitializeWithPartialBuffer(byte[] buffer, ushort bytesToRead, ushort maxNumberOfPoints = 100)
        {
            // Same order as the full-buffer overload: allocate the zone, then parse.
            Initialize(maxNumberOfPoints);

            // bytesToRead is passed through unchanged and is not checked against buffer.Length, so
            // the caller must keep it within the array.
            return (int)ZoneDLL_readZoneSpecFromBuffer(_nativeZone,
                                                       buffer,
                                                       bytesToRead);
        }

        /// <summary>
        /// Used if the zone shall be initiated empty and filled with data from a joystick connection.
        /// </summary>
        public void Initialize(UInt16 maxNumberOfPoints = 100)
        {
            // Allocates room for up to maxNumberOfPoints points; the native call returns
            // IntPtr.Zero when allocation fails.
            _nativeZone = ZoneDLL_AllocateZone(maxNumberOfPoints);

            // A null pointer here would make every later native call act on no zone, so allocation
            // failure is raised at once.
            if (_nativeZone == IntPtr.Zero)
                throw new Exception(string.Format("Failed to allocate zone, maxNumberOfPoints: {0}", maxNumberOfPoints));
        }

        /// <summary>
        /// Writes the binary representation to the supplied buffer.
        /// </summary>
        public int Write(byte[] buffer, bool doUpdateCounter, out ushort bytesWritten)
        {
            // Write is the only member that checks for a missing zone before calling into the
            // library.
            if (_nativeZone == IntPtr.Zero)
                throw new Exception("Attempt to write a null zone to a buffer. Possible causes include call to Write before Initialize");

            // The native signature takes an int flag, so the bool is mapped to 1 or 0.
            int doUpdateFlag = doUpdateCounter ? 1 : 0;

            // The buffer's length is passed as its capacity, with the same 65535-byte limit as in
            // Initialize; the returned status is passed on as int, and bytesWritten tells how much
            // of the buffer was filled.
            return (int)ZoneDLL_writeZoneSpecToBuffer(_nativeZone,
                                                      buffer,
                                                      (ushort)buffer.Length,
                                                      doUpdateFlag,
                                                      out bytesWritten);
        }

        #endregion

        #region Getters and setters for zone parameters
        
        // Note: Ids may change while the zone is being passed between components. Therefore we need methods
        // to get/set parameter values

        public long GetMmsi()
        {
            // The native value is a uint and widens to long without loss.
            return ZoneDLL_GetMmsi(_nativeZone);
        }

        public void SetMmsi(long mmsi)
        {
            // Only values from 0 to 4294967295 survive the cast to uint; larger or negative longs
            // keep their low 32 bits.
            ZoneDLL_SetMmsi(_nativeZone, (uint)mmsi);
        }

        public int GetId()
        {
            return ZoneDLL_GetId(_nativeZone);
        }

        public void SetId(int id)
        {
            // Ids must fit in a byte; the cast keeps the low 8 bits, so 300 becomes 44.
            ZoneDLL_SetId(_nativeZone, (byte)id);
        }

        public string GetName()
        {
            IntPtr strPtr = ZoneDLL_GetName(_nativeZone);
            // A null native pointer yields null instead of an empty string; otherwise
            // PtrToStringAnsi copies the characters into a new managed string, so the result does
            // not depend on the native buffer afterwards.
            return strPtr == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(strPtr);
        }

        public void SetName(string name)
        {
            // The managed string is marshalled as a temporary ANSI copy for the duration of the
            // call.
            ZoneDLL_SetName(_nativeZone, name);
        }

        public string GetDescription()
        {
            IntPtr strPtr = ZoneDLL_GetDescription(_nativeZone);
            // Same null handling and copy as in GetName.
            return strPtr == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(strPtr);
        }

        public void SetDescription(string description)
        {
            ZoneDLL_SetDescription(_nativeZone, description);
        }

        public bool GetIsDefined()
        {
            return ZoneDLL_GetIsDefined(_nativeZone) != 0;
        }

        public void SetIsDefined(bool isDefined)
        {
            ZoneDLL_SetIsDefined(_nativeZone, isDefined);
        }

        public bool GetDistribute()
        {
            return ZoneDLL_GetDistribute(_nativeZone) != 0;
        }

        public void SetDistribute(bool doDistribute)
        {
            ZoneDLL_SetDistribute(_nativeZone, doDistribute);
        }

        public int GetAreaType()
        {
            return ZoneDLL_GetAreaType(_nativeZone);
        }

        public void SetAreaType(int areaType)
        {
            // The value is passed through unchanged; it is not checked against the meta type
            // constants above.
            ZoneDLL_SetAreaType(_nativeZone, areaType);
        }

        public int GetShape()
        {
            return ZoneDLL_GetShape(_nativeZone);
        }

        public void SetShape(int shape)
        {
            // Same as SetAreaType: any int is passed through, not only the shape constants.
            ZoneDLL_SetShape(_nativeZone, shape);
        }

        public void GetOrigo(out double lat, out double lon, out double alt)
        {
            // All three out values are written by the native call.
            ZoneDLL_GetOrigo(_nativeZone, out lat, out lon, out alt);
        }

        public void SetOrigo(double lat, double lon, double alt)
        {
            ZoneDLL_SetOrigo(_nativeZone, lat, lon, alt);
        }

        public float GetCircleRadius()
        {
            return ZoneDLL_GetCircleRadius(_nativeZone);
        }

        public void SetCircleRadius(float radius)
        {
            ZoneDLL_SetCircleRadius(_nativeZone, radius);
        }

        public ushort GetCrc()
        {
            return ZoneDLL_GetCrc(_nativeZone);
        }

        public byte GetRevision()
        {
            return ZoneDLL_GetRevision(_nativeZone);
        }

        public void SetRevision(byte revision)
        {
            ZoneDLL_SetRevision(_nativeZone, revision);
        }

        public Polygon GetPolygon()
        {
            // Wraps whatever pointer the native zone returns in a new Polygon object.
            return new Polygon(ZoneDLL_GetPolygon(_nativeZone));
        }

        public void SetPolygon(Polygon polygon)
        {
            // Hands the polygon's native handle to the zone; any nonzero result is turned into an
            // exception carrying the code.
            uint errCode = ZoneDLL_SetPolygon(_nativeZone, polygon.Handle);
            if (errCode != 0)
                throw new Exception(string.Format("Error in ZoneDLL_SetPolygon: {0}", errCode));
        }

        public byte GetColorCode()
        {
            return ZoneDLL_GetColorCode(_nativeZone);
        }

        public void SetColorCode(byte colorCode)
        {
            ZoneDLL_SetColorCode(_nativeZone, colorCode);
        }
        #endregion

        #region IDisposable and cleanup methods

        public void Dispose()
		{
			Dispose(true);
			// Tells the runtime not to run a finalizer for this object once it has been disposed.
			GC.SuppressFinalize(this);
		}

        /// <summary>
        /// Called in a thread safe context.
        /// </summary>
        private void Dispose(bool isDisposing)
        {
            // The lock keeps two threads from freeing the same native zone at once.
            lock (this)
            {
                if (!isDisposed)
                {
                    isDisposed = true;
                }

                // Only a live pointer is freed, and it is reset to IntPtr.Zero right after, so a
                // second Dispose call does nothing.
                if (_nativeZone != IntPtr.Zero)
                {
                    ZoneDLL_FreeZone(_nativeZone);
                    _nativeZone = IntPtr.Zero;
                }
            }
        }

        #endregion
    }
}
