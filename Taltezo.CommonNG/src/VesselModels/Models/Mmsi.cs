/*
 * Represents a vessel target identifier that wraps an unsigned MMSI number, whose text form
 * "MMSI:<digits>" is written by ToString and read back by Parse. Equality and hashing use only the
 * number and require the other side to be an Mmsi, while ordering compares the Id of any
 * ITargetId. A zero number counts as invalid, and the shared OwnTargetId instance carries zero.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Taltezo.CommonNG.VesselModels.Exceptions;
using Taltezo.Infrastructure.i18n;

namespace Taltezo.CommonNG.VesselModels.Models
{
    public class Mmsi : ITargetId, IEquatable<ITargetId>, IComparable<ITargetId>
    {
        #region Static fields
        /// <summary>
        /// The named group Id captures one or more digits, and the anchors reject any prefix,
        /// suffix, sign or whitespace.
        /// </summary>
        private const string PATTERN = "^MMSI:(?<Id>\\d+)$";
        #endregion

        #region Instance fields
        private readonly uint _mmsi;
        #endregion

        #region Constructor
        public Mmsi(uint mmsi)
        {
            _mmsi = mmsi;
        }
        #endregion

        #region Public properties
        public uint Id
        {
            get
            {
                return _mmsi;
            }
        }
        public bool IsValid
        {
            get
            {
                return _mmsi != 0;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Orders by numeric Id against any ITargetId; other must not be null, because its Id is
        /// read directly.
        /// </summary>
        public int CompareTo(ITargetId other)
        {
            if (Id < other.Id)
                return -1;
            
            if (Id == other.Id)
                return 0;
            
            return 1;
        }
        public bool Equals(ITargetId other)
        {
            return other is Mmsi && Id == ((Mmsi)other).Id;
        }
        public override bool Equals(object obj)
        {
            return Equals(obj as Mmsi);
        }
        public override int GetHashCode()
        {
            // In an unchecked context, values above int.MaxValue wrap, so Id 4294967295 hashes to
            // -1.
            return (int)Id;
        }
        public override string ToString()
        {
            return "MMSI:" + Id.ToString(ENFormat.FrameworkCulture);
        }
        #endregion

        #region Static methods
        public static ITargetId Parse(string candidate)
        {
            Match match = Regex.Match(candidate, PATTERN);
            if (match.Success)
                return new Mmsi(uint.Parse(match.Groups["Id"].Value, NumberStyles.Integer, ENFormat.FrameworkCulture));

            // Input that does not match the pattern yields null instead of an exception.
            return null;
        }
        #endregion

        #region OwnTargetId singleton
        private static Mmsi _ownTargetId = null;
        public static Mmsi OwnTargetId
        {
            get
            {
                // Created on first access with Id 0, so its IsValid is false.
                return _ownTargetId ?? (_ownTargetId = new Mmsi(0));
            }
        }
        #endregion
    }
}
