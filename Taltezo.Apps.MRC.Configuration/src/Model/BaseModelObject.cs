using System;
using System.Reflection;
using log4net;
using Taltezo.CommonNG.Utils;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.Model
{
	/// <summary>
	/// Base for equipment objects whose lever arm lives in a container named after their context.
	/// Load reads the lever arm and size; Save writes only the lever arm.
	/// </summary>
	public abstract class BaseModelObject : CommonBaseModelObject
	{
	 
		private static readonly ILog Log =
		    log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
	 
		protected bool LeverArmIsValid { get; private set; } // Not designed to be set externally; Only set in Load operations 

		/// <summary>
		/// Four decimals per axis, space-separated: (1.5, -2, 0.25) is written as "1.5000 -2.0000
		/// 0.2500".
		/// </summary>
		private const string MPLocationFormat = "{0:0.0000} {1:0.0000} {2:0.0000}";
		
		protected BaseModelObject(string contextName)
			: base(contextName)
		{
			LeverArmIsValid = false;
		}

		/// <summary>
		/// Subclasses override this to change the layout or precision of the saved lever arm.
		/// </summary>
		protected virtual string LocationStringFormat
		{
			get { return MPLocationFormat; }
		}
 
		public override bool Load(IStorageContainer container,
		                          IReferencePointTranslator translator)
		{
			if ( container == null)
			{
				throw new ArgumentNullException("container");
			}

			// The match ignores case. On a mismatch nothing is read, so Location, Size and
			// LeverArmIsValid keep their earlier values.
			if ( !String.Equals( container.Identifier, ContextName, StringComparison.OrdinalIgnoreCase ) ) // Can't save a movingbase or gnss location to a Antenna other than the owning Antenna itself			
			{
				Log.Warn("container.Identifier does not match ContextName (" + container.Identifier + " != " + ContextName);
				return false;
			}
         
			// load systemLocation
			Log.Debug("Loading lever arm from " + container.Identifier);

			// A missing LeverArm key ends the load before Location or Size change, so the default
			// string here is never parsed.
			var leverArm = container.GetString("LeverArm", "0.0 0.0 0.0", out var leverArmIsDefined );
            if (!leverArmIsDefined)
            {
                Log.Warn("Could not load LeverArm");
                return false;
            }
			var systemLeverArm = ConfigValue3DParser.ParseValue3D(leverArm);
 			// Parsed doubles are narrowed to float. A NaN component stays NaN, so Location is
 			// still assigned when LeverArmIsValid is false.
 			var systemLocation = new PointF3D(
				Convert.ToSingle(systemLeverArm.First),
				Convert.ToSingle(systemLeverArm.Second),
				Convert.ToSingle(systemLeverArm.Third)
			);

			// validate that the stored values (stored in config as a string can actually be converted to doubles
			// if not set the NaN

			LeverArmIsValid = !(Double.IsNaN(systemLeverArm.First) || Double.IsNaN(systemLeverArm.Second) || Double.IsNaN(systemLeverArm.Third));
			Log.Debug(String.Format("systemLocation: {0} ({1})", systemLocation, LeverArmIsValid ? "valid" : "invalid"));
			// Translate system coordinates to native (Model) coordinates
			Location = (translator != null) ? translator.SystemToNative(systemLocation) : systemLocation;
			Log.Debug(String.Format("Model location: {0}", Location));

			// load Dimensions

			var dimensions = container.GetString("Size", "2.0 2.0 2.0", out var dimensionsIsDefined );
            // A missing Size does not fail the load. Each axis falls back to 2.0.
            var antennaDimensions = ConfigValue3DParser.ParseValue3D(dimensions);

			Size = new SizeF3D(
				Convert.ToSingle(antennaDimensions.First),
				Convert.ToSingle(antennaDimensions.Second),
				Convert.ToSingle(antennaDimensions.Third) );

			return true;
		}
 
		public override bool Save( IStorageContainer container,
		                           IReferencePointTranslator translator)
		{
			if ( container == null)
			{
				throw new ArgumentNullException("container");
			}

			if ( !String.Equals( container.Identifier, ContextName, StringComparison.OrdinalIgnoreCase ) ) // Can't save a movingbase or gnss location to a Antenna other than the owning Antenna itself			
			{
				Log.Warn("container.Identifier does not match ContextName (" + container.Identifier + " != " + ContextName);
				return false; 
			}

			// save systemLocation
			Log.Debug("Saving lever arm to " + container.Identifier);

			Log.Debug("Container is " + (container.MarkedForDeletion ? "m" : "not m" ) + "arked for deletion");
			// Saving always clears the deletion mark, even if SetString then fails.
			container.MarkedForDeletion = false; 
			
			// save Systemlocation
			// Convert from native (model) to system coordinates
			Log.Debug(String.Format("Model location: {0} ({1})", Location, LeverArmIsValid ? "valid" : "invalid"));
			// Without a translator the model location is written unchanged, mirroring Load.
			var systemLocation = (translator != null) ? translator.NativeToSystem(Location) : Location;
			Log.Debug(String.Format("systemLocation: {0}", systemLocation));
		
		    var leverArm = ConfigValue3DParser.BuildValue3D(LocationStringFormat,
		                                                    systemLocation.X,
		                                                    systemLocation.Y,
		                                                    systemLocation.Z);

			var result = container.SetString("LeverArm", leverArm);
			Log.Debug("LeverArm " + (result ? "saved" : "not saved"));

			// Reflects only the LeverArm write; Size is never written here.
			return result;
		}
 
		public override string ToString()
		{
			return Name;
		}
	}
}
