/*
 * Holds the NMEA settings of one interface on top of the shared interface properties: a sentence
 * filter, a transducer filter and four integer priorities (navigation, meteo, pressure, time
 * sync). Load runs the base load first, then reads the filters from space-separated text and the
 * priorities from integers. Save always rewrites the filters, writes a priority only when it has
 * changed, and checks the pressure priority against the enable flag before calling the base save
 * last. LoadCollection and SaveCollection convert between the space-separated strings and the
 * filter lists through parser delegates, with ParseXdrType and XdrTypeToShortString as the
 * transducer pair. Only serial and Ethernet port setups pass validation.
 */
using Taltezo.CommonNG.NMEA0183;
using Taltezo.CommonNG.NMEA0183.MWV;
using Taltezo.CommonNG.PortSetup;
using Taltezo.CommonNG.PortSetup.Enums;
using Taltezo.CommonNG.VesselModels;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure;
using Taltezo.Infrastructure.Config;
using Taltezo.Infrastructure.i18n;
using Taltezo.Sensors.MRUV;
using Taltezo.UI.WinForms.Forms;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity
{
    /// <summary>
    /// Properties for NMEA interfaces.
    /// </summary>
    internal class NmeaProperties : SharedProperties
    {
        /// <summary>
        /// Separator used both to split stored filter strings on load and to join them on save, so
        /// text written by SaveCollection splits back into the same tokens.
        /// </summary>
        private const char Splitter = ' ';
        /// <summary>
        /// Converts one text token into a filter value; LoadCollection applies it to each token in
        /// turn.
        /// </summary>
        private delegate T StringParser<T>(string candidate);
        /// <summary>
        /// Converts one filter value back into its text token; SaveCollection applies it to each
        /// element in turn.
        /// </summary>
        private delegate string TypeParser<T>(T candidate);

        #region Constructors

        /// <summary>
        /// Filters start as empty lists and each priority as a fresh DirtyValue, so Save can run
        /// before Load without null checks on these members; the direction comes from the caller
        /// and cannot be set from outside the class hierarchy afterwards.
        /// </summary>
        public NmeaProperties(PortDirection direction)
        {
            Direction = direction;
            NmeaFilter = new List<NmeaType>(0);
            XdrFilter = new List<XdrName>(0);
            NavPriority = new DirtyValue<int>();
            MeteoPriority = new DirtyValue<int>();
            PressurePriority = new DirtyValue<int>();
            TimePriority = new DirtyValue<int>();
        }
        #endregion

        #region Properties

        #region SharedProperties members

        /// <summary>
        /// The InOut flag
        /// </summary>
        public override PortDirection Direction { get; protected set; }
        #endregion

        /// <summary>
        /// Sentence filter, stored under the Messages parameter as short names joined by single
        /// spaces.
        /// </summary>
        public ICollection<NmeaType> NmeaFilter { get; set; }
        /// <summary>
        /// Transducer filter, stored under XdrTransducers; its tokens go through ParseXdrType on
        /// load and XdrTypeToShortString on save.
        /// </summary>
        public ICollection<XdrName> XdrFilter { get; set; }
        public Reference MwvFilter { get; set; }
        public ICollection<MRUVOutputProtocol> MiscFilter { get; set; }

        public string HeadingTalkerID { get; set; }
        /// <summary>
        /// The priority objects themselves never change: Load sets their InitialValue, and Save
        /// writes their Value only when it is dirty and differs from the stored parameter.
        /// </summary>
        public DirtyValue<int> NavPriority { get; }
        public DirtyValue<int> MeteoPriority { get; }
        public DirtyValue<int> PressurePriority { get; }
        public DirtyValue<int> TimePriority { get; }

        #endregion

        #region Methods

        #region SharedProperties members

        public override bool AllowUserEdit
        {
            get { return true; }
        }

        /// <summary>
        /// Accepts only serial and Ethernet interface types. For example, an analog interface gets
        /// the message 'NMEA not supported for Analog interfaces' and a result of false, because
        /// success is signalled only by the message staying empty.
        /// </summary>
        public override bool ValidatePortSetup(out string message)
        {
            message = string.Empty;

            if ((IOType != InterfaceType.Serial) && (IOType!=InterfaceType.Ethernet))
            {
                message = "NMEA not supported for " + IOType.ToString() + " interfaces";
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Loads configuration parameters from container.
        /// </summary>
        /// <param name="container">Container containing input/output parameters.</param>
        /// <returns>True if all parameters loaded OK, false if minor errors in container.</returns>
        public override bool Load(IStorageContainer container, IDictionary<string, IStorageContainer> externals, out string error)
        {
            // The base load runs first, so the shared fields and the empty-value checks are
            // handled before the NMEA parameters, including this class's AcceptEmpty override. Its
            // result is what this method returns, because the parsing below never reports errors.
            bool noErrors = base.Load(container, externals, out error);
            foreach (IStorageParameter parameter in container.Parameters)
            {
                switch (parameter.Identifier)
                {
                    case VesselStorage.Inout.Messages:
                        // Replaces the whole filter list instead of merging into it.
                        NmeaFilter = LoadCollection(parameter.Value.ToString(), NmeaTypeConversion.ParseNmeaTypeShort);
                        break;
                    case VesselStorage.Inout.XdrTransducers:
                        XdrFilter = LoadCollection(parameter.Value.ToString(), ParseXdrType);
                        break;
                    case VesselStorage.Inout.NavPriority:
                        // Parsed with the framework culture. Text that is not an integer, such as
                        // 'abc', falls back to priority 0 instead of failing the load; the other
                        // three priorities follow the same rule.
                        NavPriority.InitialValue = int.TryParse(parameter.Value.ToString(),
                              NumberStyles.Integer, ENFormat.FrameworkCulture, out int nav)
                            ? nav
                            : 0;
                        break;
                    case VesselStorage.Inout.MeteoPriority:
                        MeteoPriority.InitialValue = int.TryParse(parameter.Value.ToString(),
                             NumberStyles.Integer, ENFormat.FrameworkCulture, out int met)
                            ? met
                            : 0;
                        break;
                    case VesselStorage.Inout.PressurePriority:
                        PressurePriority.InitialValue = int.TryParse(parameter.Value.ToString(),
                             NumberStyles.Integer, ENFormat.FrameworkCulture, out int pressure)
                            ? pressure
                            : 0;
                        break;
                    case VesselStorage.Inout.TimesyncPriority:
                        TimePriority.InitialValue = int.TryParse(parameter.Value.ToString(),
                             NumberStyles.Integer, ENFormat.FrameworkCulture, out int time)
                            ? time
                            : 0;
                        break;
                }
            }

            return noErrors;
        }

        /// <summary>
        /// Parses candidate dividing atoms by ' ' then parses each atom using parser given.
        /// </summary>
        /// <typeparam name="T">Value type in collection to initialize.</typeparam>
        /// <param name="candidate">The string(s) to parse.</param>
        /// <param name="parser">The parser logic.</param>
        /// <returns>Initialized collection.</returns>
        private ICollection<T> LoadCollection<T>(string candidate, StringParser<T> parser)
        {
            // Example: 'HUM  press' splits into 'HUM' and 'press', because the empty entry between
            // the two spaces is dropped. ParseXdrType then turns them into Hum and Press0. An
            // empty string, or one made only of spaces, gives an empty list.
            char[] splitter = { Splitter };
            string[] atoms = candidate.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
            ICollection<T> result = new List<T>(atoms.Length);
            foreach (string atom in atoms)
            {
                if (atom.Length > 0)
                {
                    result.Add(parser(atom));
                }
            }

            return result;
        }

        /// <summary>
        /// Compares the token, ignoring case, with the short name of each enum value in declaration
        /// order and returns the first match. A token that matches no short name returns
        /// XdrName.None.
        /// </summary>
        public static XdrName ParseXdrType(string candidate)
        {
            foreach (XdrName n in Enum.GetValues(typeof(XdrName)))
            {
                if (string.Equals(candidate, XdrTypeToShortString(n),StringComparison.OrdinalIgnoreCase))
                {
                    return n;
                }
            }

            return XdrName.None; 
        }

        /// <summary>
        /// Only four transducer values have short names; every other value maps to an empty string.
        /// </summary>
        public static string XdrTypeToShortString(XdrName xdr)
        {
            switch (xdr)
            {
                case XdrName.Hum: return "HUM";
                case XdrName.Press0: return "PRESS";
                case XdrName.Temp0: return "TEMP";
                case XdrName.SeaTemp: return "SEATEMP";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Saves configuration parameters to Engine XML.
        /// </summary>
        /// <param name="container">The vessel data storage.</param>
        /// <returns>True if all parameters got saved OK.</returns>
        public override bool Save(IStorageContainer container, IDictionary<string, IStorageContainer> externals)
        {
            // noErrors turns false only through the pressure priority check below. A false result
            // also skips base.Save, because of the short-circuit at the end.
            bool noErrors = true;
            bool comparePressure = false;

            // The comparison setting comes from an external container keyed 'ComparePressure' that
            // holds a parameter of the same name. Its text is parsed as an integer, so '1' turns
            // the check on and '0' turns it off, while text that is not an integer makes int.Parse
            // throw.
            if (externals.TryGetValue("ComparePressure", out IStorageContainer gpsContainer))
            {
                IStorageParameter compare = gpsContainer.Parameters.FirstOrDefault(p => p.Identifier == "ComparePressure");
                if (compare != null)
                {
                    comparePressure = Convert.ToBoolean(int.Parse((string)compare.Value));
                }
            }

            //If this is false because something went wrong, then HasErros will be set to true
            bool gpsEnabled = false;

            //Get GPS Enabled flag
            IStorageParameter gps = container.Parameters.FirstOrDefault(q => q.Identifier == "Enable");
            // This reads the pending enable flag, which base.Save writes only after this check.
            if (gps != null)
            {
                // Without an Enable parameter in the container, the flag stays false and the
                // interface counts as disabled in the pressure check below.
                gpsEnabled = EnableFlagStatus;
            }

            //Check and write new Pressure prio to config unless there are problems.
            foreach (IStorageParameter parameter in container.Parameters)
            {
                switch (parameter.Identifier)
                {
                    case VesselStorage.Inout.Messages:
                        // Filters are rewritten on every save with no dirty tracking; an empty
                        // filter is written as 'none'.
                        parameter.Value = SaveCollection(NmeaFilter, NmeaTypeConversion.NmeaTypeToShortString);
                        break;
                    case VesselStorage.Inout.XdrTransducers:
                        parameter.Value = SaveCollection(XdrFilter, XdrTypeToShortString);
                        break;
                    case VesselStorage.Inout.NavPriority:
                        // A priority is written only when it was edited and differs from the
                        // stored integer. If it already matches, neither the parameter nor the
                        // dirty flag changes.
                        if (NavPriority.IsDirty && !ValueIsEqual(parameter, NavPriority.Value))
                        {
                            parameter.Value = NavPriority.Value.ToString(ENFormat.FrameworkCulture);
                            NavPriority.ResetDirtyFlag();
                        }
                        break;
                    case VesselStorage.Inout.MeteoPriority:
                        if (MeteoPriority.IsDirty && !ValueIsEqual(parameter, MeteoPriority.Value))
                        {
                            parameter.Value = MeteoPriority.Value.ToString(ENFormat.FrameworkCulture);
                            MeteoPriority.ResetDirtyFlag();
                        }
                        break;
                    case VesselStorage.Inout.PressurePriority:
                        if (PressurePriority.IsDirty && !ValueIsEqual(parameter, PressurePriority.Value))
                        {
                            parameter.Value = PressurePriority.Value.ToString(ENFormat.FrameworkCulture);
                            PressurePriority.ResetDirtyFlag();
                        }

                        // Runs after the priority has been written: with the comparison on, a
                        // priority of 1 or lower on a disabled interface is an error. Example:
                        // compare '1', priority 1 and a pending enable flag of off give a warning
                        // box, set HasErrors and return false, so base.Save does not write the
                        // shared fields.
                        if (comparePressure && PressurePriority.Value <= 1 && !gpsEnabled)
                        {
                            this.HasErrors = true;

                            StxMessageBox.Show("Interface '" + container.Identifier +
                                               "' is configured to be used in Processing->Options, pressure sensor priority, but the interface has been disabled.\n\r\n\r" +
                                               "Make sure the configuration is updated accordingly.",
                                "Pressure priority error", MessageButtons.Ok, MessageIcons.Warning);

                            noErrors = false;
                        }
                        break;
                    case VesselStorage.Inout.TimesyncPriority:
                        if (TimePriority.IsDirty && !ValueIsEqual(parameter, TimePriority.Value))
                        {
                            parameter.Value = TimePriority.Value.ToString(ENFormat.FrameworkCulture);
                            TimePriority.ResetDirtyFlag();
                        }
                        break;
                }
            }

            // base.Save runs last, and only when no error was found above.
            return noErrors && base.Save(container, externals);
        }

        /// <summary>
        /// Initial port changed value handler. No actions for NMEA input.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        protected override void OnInitialPortSetupChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Current port value changed handler. No actions for NMEA input.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        protected override void OnPortSetupChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Joins the tokens with single spaces. For example, {Hum, Temp0} gives 'HUM TEMP', and an
        /// empty collection gives the literal 'none'.
        /// </summary>
        private string SaveCollection<T>(ICollection<T> candidate, TypeParser<T> parser)
        {
            var builder = new StringBuilder();
            foreach (var value in candidate)
            {
                if (builder.Length > 0) { builder.Append(Splitter); }
                builder.Append(parser(value));
            }

            return builder.Length > 0
                ? builder.ToString()
                : "none";
        }

        /// <summary>
        /// Determines if the given parameter and value should be checked during loading.
        /// </summary>
        protected override bool AcceptEmpty(IStorageParameter parameter)
        {
            // Messages and XdrTransducers may be empty without base.Load reporting an error, since
            // an empty filter is a valid setting; every other identifier falls through to the base
            // rule.
            if (string.Equals(parameter.Identifier, VesselStorage.Inout.Messages,
                StringComparison.OrdinalIgnoreCase))
            { return true; }

            if (string.Equals(parameter.Identifier, VesselStorage.Inout.XdrTransducers,
                StringComparison.OrdinalIgnoreCase))
            { return true; }

            return base.AcceptEmpty(parameter);
        }

        #endregion
        #endregion
    }
}
