/*
 * Holds the heave filter settings (filter option, period, damping and filter mode) as
 * dirty-tracked values, read from and written to the HEAVE_FILTER child of a storage container.
 * Load fills the values and records in _heaveOk whether the option, damping and period reads
 * succeeded and the option lies in 0 to 3; IsHeaveWarning exposes the inverse. The UI edits the
 * values through the properties. Save then writes back only the values marked dirty and clears
 * each flag after its write. FilterMode is stored inverted, so a stored FilterMode of 0 loads as
 * true.
 */
using System;
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Config;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Implementation
{
    public class HeaveConfigModel : IHeaveConfigModel
    {
        /// <summary>
        /// Starts at -1, which lies outside the 0 to 3 range that the setter and Load accept.
        /// </summary>
        private readonly DirtyValue<int> _heaveFilter;
        /// <summary>
        /// Period and damping start as NaN, and Load also falls back to NaN when a key cannot be
        /// read.
        /// </summary>
        private readonly DirtyValue<double> _heavePeriod;
        private readonly DirtyValue<double> _heaveDamp;
        private readonly DirtyValue<bool> _filterMode;
        
        /// <summary>
        /// True until Load runs; Load clears it first, so a missing HEAVE_FILTER container leaves
        /// it false and raises IsHeaveWarning.
        /// </summary>
        private bool _heaveOk = true;
	    
        public HeaveConfigModel()
        {
            _heaveFilter = new DirtyValue<int>(-1);
            _heavePeriod = new DirtyValue<double>(double.NaN);
            _heaveDamp = new DirtyValue<double>(double.NaN);
            _filterMode = new DirtyValue<bool>(false);

            // Names options 0 to 2 for display; option 3 has no entry here, while
            // IsHeaveFilterAutomatic treats both 2 and 3 as automatic.
            FilterDataSource = new Dictionary<int, string>(3)
            {
                { 0, "General purpose" },
                { 1, "Hydrographic survey" },
                { 2, "Automatic" },                                
            };
        }

        public bool IsHeaveWarning
        {
            get
            {
                return !_heaveOk;
            }
        }
	    
        public double HeavePeriod
        {
            get
            {
                return _heavePeriod.Value;
            }
            set
            {
                _heavePeriod.Value = value;
            }
        }
	    
        public double HeaveDamping
        {
            get
            {
                return _heaveDamp.Value;      
            }
            set
            {
                _heaveDamp.Value = value;
            }
        }

        public bool FilterMode
        {
            get
            {
                return _filterMode.Value;
            }
            set
            {
                _filterMode.Value = value;
            }
        }

        public int HeaveFilter
        {
            get
            {
                return _heaveFilter.Value;
            }
            set
            {
                // Rejects anything outside 0 to 3 before it reaches the dirty value, so for
                // example -1 or 4 throws and leaves the previous option in place.
                if (value < 0 || value > 3)
                    throw new ArgumentOutOfRangeException("Valid range for MRU Heave filter is 0 to 3");

                _heaveFilter.Value = value;
            }
        }

        public Dictionary<int, string> FilterDataSource { get; }

        /// <summary>
        /// Reports whether a filter option counts as automatic: candidate 2 or 3 returns true, and
        /// candidate 1 returns false.
        /// </summary>
        public bool IsHeaveFilterAutomatic(int candidate)
        {
            return candidate == 2 || candidate == 3;
        }

        public bool Load(IStorageContainer storageContainer, TaltezoProduct product)
        {
            // Reset up front so that each early exit (no child containers, or no HEAVE_FILTER
            // container) reports failure.
            _heaveOk = false;
            if (storageContainer.ChildContainers.Count > 0)
            {
                IStorageContainer heaveContainer = storageContainer.GetChildContainer("HEAVE_FILTER");
                if (heaveContainer != null)
                {
                    // Each read's success flag is ANDed in, so one failed read of Option, Damping
                    // or Period makes the whole load fail; the FilterMode read does not take part.
                    _heaveFilter.InitialValue = heaveContainer.GetInteger("Option", 0, out bool isOk); _heaveOk = isOk;
                    _heaveDamp.InitialValue = heaveContainer.GetDouble("Damping", double.NaN, out isOk); _heaveOk &= isOk;
                    _heavePeriod.InitialValue = heaveContainer.GetDouble("Period", double.NaN, out isOk); _heaveOk &= isOk;
                    // The stored integer is inverted: 0 gives FilterMode true, and any non-zero
                    // value gives false.
                    _filterMode.InitialValue = !Convert.ToBoolean(heaveContainer.GetInteger("FilterMode"));
                    if (_heaveOk)
                    {
                        // The option range is checked only when all reads succeeded, so a failed
                        // read returns false either way.
                        _heaveOk = _heaveFilter.Value >= 0 && _heaveFilter.Value < 4;
                    }
                }
            }

            return _heaveOk;
        }

        public bool Save(IStorageContainer storageContainer, TaltezoProduct product)
        {
            // Without the HEAVE_FILTER container nothing is written and Save still reports
            // success.
            if (storageContainer.ChildContainers.Count > 0)
            {
                IStorageContainer heaveContainer = storageContainer.GetChildContainer("HEAVE_FILTER");
                if (heaveContainer != null)
                {
                    bool isOk = true;
                    // Unchanged values are skipped, so an untouched setting is not rewritten; each
                    // flag is cleared right after its write, whatever the write returned.
                    if (_heaveFilter.IsDirty)
                    {
                        isOk &= heaveContainer.SetInteger("Option", _heaveFilter.Value);
                        _heaveFilter.ResetDirtyFlag();
                    }

                    if (_heaveDamp.IsDirty)
                    {
                        isOk &= heaveContainer.SetDouble("Damping", _heaveDamp.Value, "0.000");
                        _heaveDamp.ResetDirtyFlag();
                    }

                    if (_heavePeriod.IsDirty)
                    {
                        isOk &= heaveContainer.SetDouble("Period", _heavePeriod.Value, "0.000");
                        _heavePeriod.ResetDirtyFlag();
                    }

                    if (_filterMode.IsDirty)
                    {		                
                        // Writes the inverse, matching Load, so FilterMode true is stored as 0.
                        heaveContainer.SetInteger("FilterMode", Convert.ToInt32(!_filterMode.Value));
                        _filterMode.ResetDirtyFlag();
                    }

                    return isOk;
                }
            }

            return true;
        }
    }
}
