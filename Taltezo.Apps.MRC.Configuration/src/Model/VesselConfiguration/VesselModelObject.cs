/*
 * Holds a vessel's length, beam, height, draught, survey origin, CG, model checksum and drawing
 * shape specification. It moves them to and from a storage container whose identifier must match
 * the context name, ignoring case. Load reads the dimensions, registers one validator per
 * dimension, and then reads the shape settings. The Validate methods rely on those registrations,
 * so Load has to run first. Save writes only values that differ from what the container holds,
 * then always rewrites the shape keys. The specification is rebuilt as a basic shape from LOA,
 * Beam and Height whenever shape settings change, or replaced by an image or text specification
 * through LoadFromExternalSource.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Taltezo.CommonNG.Utils;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;
using SolteTor.Ui.Drawing;
using log4net;
using Taltezo.Infrastructure.i18n;
using Taltezo.Infrastructure.Vessel;
using Taltezo.Apps.MRC.Configuration.Utils;

namespace Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration
{
    public class VesselModelObject : IVesselModelObject
    {
        /// <summary>
        /// Storage key names for the survey origin and the CG point.
        /// </summary>
        private const string SurveyOriginSetupParamName = "ModelOffset";
        private const string CgSetupParamName = "CG";
        /// <summary>
        /// Logger named after this class, used when a stored shape name cannot be parsed.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly string _contextName;
        private float _loa;
        private float _beam;
        private float _height;
        private PointF3D _surveyOrigin;
        /// <summary>
        /// Null until LoadSpecification runs. IsVesselShapeCustomized and LoadFromExternalSource
        /// both read it.
        /// </summary>
        private string _shapeDrawingFormat;
        private SymbolShape _shapeType;
        private IVesselShapeSpecification _specification;
        /// <summary>
        /// Holds one entry per dimension key, added by Load. A value may be null when the container
        /// has no parameter for that key.
        /// </summary>
        private readonly Dictionary<string, IStorageParameterValidator> _validators;

        public VesselModelObject(string contextName)
        {
            _contextName = contextName;
            _validators = new Dictionary<string, IStorageParameterValidator>();
        }

        public PointF3D CG { get; set; }

        /// <summary>
        /// Set only by LoadSpecification, to "remote" or "local". It stays null before that, and
        /// IsVesselShapeLocatedRemote then throws on ToLower.
        /// </summary>
        public string Data { get; private set; }

        public bool IsVesselShapeLocatedRemote => Data.ToLower() == "remote";

        /// <summary>
        /// Only the Text and Image formats count as customized. Basic or any other value does not.
        /// </summary>
        public bool IsVesselShapeCustomized => String.Equals(_shapeDrawingFormat, "Text", StringComparison.OrdinalIgnoreCase) 
            || String.Equals(_shapeDrawingFormat, "Image", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Replaces any current specification with a basic Ship shape built from the present
        /// dimensions, then writes the shape keys. SaveSpecification does not check the container
        /// identifier.
        /// </summary>
        public void SetDefaultShape(IStorageContainer container, bool storeRemote)
        {
            _specification = LoadBasicShape(SymbolShape.Ship);
            SaveSpecification(container, storeRemote);
        }

        // Config parameters
        public float LOA
        {
            get { return _loa; }
            set { _loa = value; }
        }

        public float Beam
        {
            get { return _beam; }
            set { _beam = value; }
        }

        public float Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public float Draught { get; set; }

        public PointF3D SurveyOrigin
        {
            get { return _surveyOrigin; }
            set { _surveyOrigin = value; }
        }

        public ushort VesselModelChecksum { get; set; }

        public float ProximityLimit { get; set; }

        public IVesselShapeSpecification VesselSpecification
        {
            get { return _specification; }
            set
            {
                // Null and the same reference are ignored, so this setter can never clear the
                // specification.
                if (value != null && value != _specification)
                {
                    _specification = value;
                }
            }
        }

        public bool ValidateLoa(float newLoa, out string errorMessage)
        {
            bool validationResult;
            // Validate returns true whenever a stored validator has judged the value. Having no
            // validator falls through to the fixed range check below. Load
            // must have run first, because a key missing from _validators throws.
            if (Validate(newLoa, "LOA", out validationResult, out errorMessage))
            {
                return validationResult;
            }

            // The fallback range is (0, 1000]: 1000 passes, while 0, negative values, NaN and
            // 1000.01 fail.
            if (float.IsNaN(newLoa) || newLoa <= 0 || newLoa > 1000)
            {
                validationResult = false;
                errorMessage = "LOA is not in the range <0.0, 1000.0]";
            }
            else
            {
                validationResult = true;
            }

            return validationResult;
        }

        public bool ValidateBeam(float newBeam, out string errorMessage)
        {
            bool validationResult;
            if (Validate(newBeam, "Beam", out validationResult, out errorMessage))
            {
                return validationResult;
            }

            // Same fallback check as LOA, with an upper bound of 500.
            if (float.IsNaN(newBeam) || newBeam <= 0 || newBeam > 500)
            {
                validationResult = false;
                errorMessage = "Beam is not in the range <0.0, 500.0]";
            }
            else
            {
                validationResult = true;
            }

            return validationResult;
        }

        public bool ValidateHeight(float newHeight, out string errorMessage)
        {
            bool validationResult;
            if (Validate(newHeight, "Height", out validationResult, out errorMessage))
            {
                return validationResult;
            }

            // Height uses the same (0, 500] fallback as Beam.
            if (float.IsNaN(newHeight) || newHeight <= 0 || newHeight > 500)
            {
                validationResult = false;
                errorMessage = "Height is not in the range <0.0, 500.0]";
            }
            else
            {
                validationResult = true;
            }

            return validationResult;
        }

        // Load config
        public bool Load(IStorageContainer container, bool loadRemote)
        {
            if (container == null)
            {
                return false;
            }
            if (!string.Equals(container.Identifier, _contextName, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            bool loaFound;
            // The defaults 100, 25 and 22 apply when a key is missing. The found flags record
            // whether each key was found.
            _loa = container.GetFloat("LOA", 100, out loaFound);
            IStorageParameterValidator loaValidator = LoadValidator(container, "LOA");
            // Dictionary.Add throws on an existing key, so validators can be registered only once
            // per instance, and a second Load throws ArgumentException.
            _validators.Add("LOA", loaValidator);

            bool beamFound;
            _beam = container.GetFloat("Beam", 25, out beamFound);
            _validators.Add("Beam", LoadValidator(container, "Beam"));

            bool heightFound;
            _height = container.GetFloat("Height", 22, out heightFound);
            _validators.Add("Height", LoadValidator(container, "Height"));

            bool optionalKeyFound;
            // A missing ModelOffset parses to the origin.
            Value3D hookSurveyOrigin = ConfigValue3DParser.ParseValue3D(container.GetString(SurveyOriginSetupParamName, "0.0 0.0 0.0", out optionalKeyFound));
            _surveyOrigin = new PointF3D(Convert.ToSingle(hookSurveyOrigin.First), Convert.ToSingle(hookSurveyOrigin.Second), Convert.ToSingle(hookSurveyOrigin.Third));
            // optionalKeyFound is reused here. Neither the survey origin nor the checksum lookup
            // affects the return value.
            VesselModelChecksum = (ushort) container.GetInteger("ModelChecksum", 0, out optionalKeyFound);

            var necessaryParamResult = loaFound && beamFound && heightFound; // We should now load and validate the graphical components
            // The && short-circuits, so if any dimension key is missing the shape settings are
            // never read. The specification then stays as it was, which is null on a fresh
            // instance.
            return necessaryParamResult && LoadSpecification(container, loadRemote);
        }

        // Save config
        public bool Save(IStorageContainer container, bool storeRemote)
        {
            if (container == null)
            {
                return false;
            }
            if (!string.Equals(container.Identifier, _contextName, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // ValueHasChanged compares against the stored value, so unchanged keys are left
            // untouched. Dimensions are written as strings with three decimals.
            if (ValueComparison.ValueHasChanged(_loa, container, "LOA"))
            {
                container.SetString("LOA", ENFormat.FloatToString(_loa, "0.000"));
            }

            if (ValueComparison.ValueHasChanged(_beam, container, "Beam"))
            {
                container.SetString("Beam", ENFormat.FloatToString(_beam, "0.000"));
            }

            if (ValueComparison.ValueHasChanged(_height, container, "Height"))
            {
                container.SetString("Height", ENFormat.FloatToString(_height, "0.000"));
            }

            string hookSurveyOriginString = new Cart(_surveyOrigin.X, _surveyOrigin.Y, _surveyOrigin.Z).ToString("0.000", " ", false);
            if (ValueComparison.ValueHasChanged(hookSurveyOriginString, container, SurveyOriginSetupParamName))
            {
                container.SetString(SurveyOriginSetupParamName, hookSurveyOriginString);
            }

            if (ValueComparison.ValueHasChanged(VesselModelChecksum, container, "ModelChecksum"))
            {
                container.SetInteger("ModelChecksum", VesselModelChecksum);
            }

            // The result reflects only the shape write. Failures of the earlier SetString and
            // SetInteger calls are not reported.
            return this.SaveSpecification(container, storeRemote);
        }

        private IStorageParameterValidator LoadValidator(IStorageContainer container, string identifier)
        {
            // Null when the container has no parameter under this identifier, which makes Validate
            // defer to the fixed range check.
            return container.GetParameter(identifier)?.Validator;
        }

        private bool LoadSpecification(IStorageContainer container, bool remote)
        {
            bool formatStatus, dataStatus;
            string formatString = container.GetString("ShapeFormat", "Basic", out formatStatus);
            string shapeString = container.GetString("Shape", "Ship", out dataStatus);
            // Underscores are removed before parsing, so a stored name must match a SymbolShape
            // member once its underscores are gone. Enum.TryParse is case-sensitive here and also
            // accepts numeric strings.
            if (shapeString.Contains("_"))
            {
                shapeString = shapeString.Replace("_", "");
            }
            SymbolShape shapeType;
            if (!Enum.TryParse(shapeString, out shapeType))
            {
                Log.Warn("'" + shapeString + "' is not supported. Using SymbolShape.Ship");
                shapeType = SymbolShape.Ship;
            }
            // Its change flag is ignored. The result reports only whether both keys were found, so
            // falling back to the Basic and Ship defaults still gives false.
            LoadSpecification(shapeType, formatString, remote);

            return dataStatus && formatStatus;
        }

        /// <summary>
        /// Compares each setting with the current state and returns whether any changed. Only then
        /// does it rebuild a basic specification from the present dimensions. On a fresh instance
        /// the format and Data start null, so the first call with a non-null format always
        /// rebuilds. An Image or Text format also gets a basic specification here, and
        /// LoadFromExternalSource swaps in the image or text one afterwards.
        /// </summary>
        public bool LoadSpecification(SymbolShape shapeType, string shapeFormat, bool shapeRemote)
        {
            bool change = false;
            if (!string.Equals(_shapeDrawingFormat, shapeFormat, StringComparison.Ordinal))
            {
                _shapeDrawingFormat = shapeFormat;
                change = true;
            }

            string dataExternal = shapeRemote ? "remote" : "local";
            if (!string.Equals(Data, dataExternal, StringComparison.Ordinal))
            {
                Data = dataExternal;
                change = true;
            }
            if (_shapeType != shapeType)
            {
                _shapeType = shapeType;
                change = true;
            }

            if (change)
            {
                // Built from the dimensions as they are now. Later changes to LOA, Beam or Height
                // do not resize it until another rebuild.
                _specification = LoadBasicShape(_shapeType);
            }

            return change;
        }

        public bool LoadFromExternalSource(IExternalSource externalSource)
        {
            if (externalSource != null)
            {
                // _shapeDrawingFormat must already have been set by LoadSpecification, because
                // ToUpperInvariant on null throws. The format is matched case-insensitively.
                switch (_shapeDrawingFormat.ToUpperInvariant())
                {
                    case "IMAGE":
                        _specification = new ImageBasedVesselShapeSpecification(_shapeType, externalSource);
                        return true;
                    case "TEXT":
                        _specification = new TextBasedVesselShapeSpecification(_shapeType, externalSource);
                        return true;
                }
            }
            // A null source, or a Basic or unrecognised format, falls back to a basic shape, and
            // the method reports success in every case.
            _specification = LoadBasicShape(_shapeType);
            return true;
        }

        public bool LoadCG(IStorageContainer storageContainer, IReferencePointTranslator translator)
        {
            if (storageContainer == null)
            {
                return false;
            }
            if (!string.Equals(storageContainer.Identifier, _contextName, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            bool result;
            // A missing CG key parses to the origin and makes the method return false, although CG
            // is still assigned.
            Value3D hookCg = ConfigValue3DParser.ParseValue3D(storageContainer.GetString(CgSetupParamName, "0.0 0.0 0.0", out result));
            PointF3D systemCgGps = new PointF3D(Convert.ToSingle(hookCg.First), Convert.ToSingle(hookCg.Second), Convert.ToSingle(hookCg.Third));
            CG = translator != null ? translator.SystemToNative(systemCgGps) : systemCgGps;

            return result;
        }

        public bool SaveCG(IStorageContainer storageContainer, IReferencePointTranslator translator)
        {
            bool operationOk = true;
            // Unlike LoadCG, there is no null or identifier check here, and translator is
            // dereferenced directly, so it must be non-null.
            PointF3D systemCGPoint = translator.NativeToSystem(this.CG);
            string gpsHookCgString = new Cart(systemCGPoint.X, systemCGPoint.Y, systemCGPoint.Z).ToString("0.000", " ", false);
            // Returns true without writing when the stored CG string already matches.
            if (ValueComparison.ValueHasChanged(gpsHookCgString, storageContainer, CgSetupParamName))
            {
                operationOk = storageContainer.SetString(CgSetupParamName, gpsHookCgString);
            }

            return operationOk;
        }

        private IVesselShapeSpecification LoadBasicShape(SymbolShape shapeType)
        {
            // The world size is built in the order LOA, Beam, Height. Height is backed by the
            // _height field.
            BasicVesselShapeSpecification spec = new BasicVesselShapeSpecification(shapeType)
            {
                VesselWorldSize = new SizeF3D(LOA, Beam, Height)
            };

            return spec;
        }

        /// <summary>
        /// Writes ShapeFormat, Data and Shape on every call, without a change check. For a basic
        /// specification Data is always "Not defined", so storeRemote matters only for image and
        /// text shapes.
        /// </summary>
        private bool SaveSpecification(IStorageContainer container, bool storeRemote)
        {
            if (_specification == null)
            {
                // Nothing to write, as after a Load that stopped before reading the shape
                // settings.
                return false;
            }

            string external = storeRemote ? "remote" : "local";
            if (_specification is ImageBasedVesselShapeSpecification)
            {
                container.SetString("ShapeFormat", "Image");
                container.SetString("Data", external);
                container.SetString("Shape", Shapes.SymbolShapeToDataString(_specification.VesselShape));
            }
            else if (_specification is TextBasedVesselShapeSpecification)
            {
                container.SetString("ShapeFormat", "Text");
                container.SetString("Data", external);
                container.SetString("Shape", Shapes.SymbolShapeToDataString(_specification.VesselShape));
            }
            else
            {
                container.SetString("ShapeFormat", "Basic");
                container.SetString("Data", "Not defined");
                container.SetString("Shape", Shapes.SymbolShapeToDataString(_specification.VesselShape));
            }

            return true;
        }

        private bool Validate(object value, string key, out bool validationResult, out string errorMessage)
        {
            validationResult = false;
            errorMessage = string.Empty;

            // Throws KeyNotFoundException when Load has not registered this key. Returns true
            // whenever a stored validator exists; validationResult carries its verdict.
            IStorageParameterValidator validationObj = _validators[key];
            if (validationObj == null)
            {
                // No validation possible (no component name, type or whatever prevents identifying the component).
                return false;
            }

            // Example: a validator reporting AboveMaximumValue for Height leaves validationResult
            // false and builds a message naming Height and the validator's MaximumValue, formatted
            // with the framework culture.
            switch (validationObj.ValidateValue(value))
            {
                case ValidationResult.OK:
                    validationResult = true;
                    errorMessage = string.Empty;
                    break;
                case ValidationResult.BelowMinimumValue:
                    errorMessage = key + " is below minimum value of " + Convert.ToString(validationObj.MinimumValue, ENFormat.FrameworkCulture);
                    break;
                case ValidationResult.AboveMaximumValue:
                    errorMessage = key + " is above maximum value of " + Convert.ToString(validationObj.MaximumValue, ENFormat.FrameworkCulture);
                    break;
                case ValidationResult.InvalidValue:
                    errorMessage = key + " has an invalid value";
                    break;
                default:
                    errorMessage = "Invalid validation result";
                    break;
            }

            // Even an unknown result counts as handled, so the callers skip their fixed range
            // check.
            return true;
        }
    }
}
