/*
 * Loads a GNSS primary antenna and its secondary antennas into the data model, shows them in the
 * view, checks the user's edits and saves the result back. PrepareForView must succeed first: it
 * reads the vessel, IMU and sensor geometries from the externals and builds MRUTranslator from the
 * IMU location, which the load and save calls then use. User edits reach the controller in two
 * ways: EquipmentValidating from the view, and the OnEquipmentChanged override. Both paths run
 * ValidateSensor. Each accepted change calls OnConfigurationModified, which also raises
 * DataChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Implementation;
using Taltezo.Apps.MRC.Configuration.Windowed.Controller.Subcontroller.Interface;
using Taltezo.Apps.MRC.Configuration.Windowed.Model;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Implementation;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.Apps.MRC.Configuration.View.Equipment;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Apps.MRC.Configuration.Windowed.View;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation;
using Taltezo.CommonNG.Utils;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Conversion;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.Geometry.Enums;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Controller
{
	//=============================================================================
	public class GnssGeometryController : BaseVesselController<IGnssGeometryModel, IGnssGeometryView>, ISubController
	{
		/// <summary>
		/// Stays null until PrepareForView reaches the IMU load. It is rebuilt from the IMU model
		/// location both there and in PrepareForSave, so saving uses the current IMU position.
		/// </summary>
		public ReferencePointTranslator MRUTranslator { get; private set; }

		public GnssGeometryController(IGnssGeometryView view, IGnssGeometryModel model, VesselGeometryModel vesselGeometryModel)
			: base(view, model, vesselGeometryModel)
		{
			base.Identifier = "Sensors.GNSS.Geometry";
			// This handler is subscribed once for the controller's lifetime, unlike
			// View.DataChanged, which PrepareForView detaches and attaches again on every load.
			View.EquipmentValidating += OnEquipmentValidating;
		}

		public event EventHandler DataChanged;

		//=============================================================================
		private void OnDataChanged(object sender, EventArgs e)
		{
			// View changes go through the overridable OnConfigurationModified so that DataChanged
			// subscribers are notified too.
			OnConfigurationModified(e);
		}

		protected override void OnConfigurationModified(EventArgs e)
		{
			base.OnConfigurationModified(e);
			// The base notification runs first, then DataChanged is raised; with no subscribers
			// nothing further happens.
			DataChanged?.Invoke(this, e);
		}

		/// <summary>
		/// The edit is accepted by setting e.VerifiedItem to the edited item, or rejected by
		/// setting it to the fallback that ValidateSensor returned. When the primary antenna moves,
		/// the offsets of every secondary antenna that is not beam mounted are recomputed from its
		/// location recorded before the move.
		/// </summary>
		protected override void OnEquipmentChanged(object sender, VerifiableConfigurationItemEventArgs<IConfigurationViewObject> e)
		{
			string errorMessage;
			IEquipmentViewObject validEquipment;

			IEquipmentViewObject eqObject = e.Item as IEquipmentViewObject;
			// Items that are not equipment return without touching e.VerifiedItem.
			if(eqObject == null)
			{
				return;
			}

			// Validation runs before the type branches so that validEquipment is ready as the
			// fallback for a rejected edit.
			bool validModification = ValidateSensor(eqObject, out errorMessage, out validEquipment);

			// The user's reference-point coordinates are converted to the vessel system that the
			// model stores; only the primary-antenna branch uses this value.
			PointF3D location = PointToVesselReferencePointSystem(e.Item.Location);

			if(eqObject.EquipmentType == EquipmentType.GnssAntenna)
			{
				if(validModification)
				{
					Dictionary<int, PointF3D> others =
						new Dictionary<int, PointF3D>(DataModel.GnssAntenna.SecondaryAntennas.Count);

					//Store relative positions of secondary antennas and move them relatively later
					foreach(GnssSecondaryAntennaModelObject ant in DataModel.GnssAntenna.SecondaryAntennas)
					{
						if(!ant.BeamMounted) // Only antennas not beam mounted requires this treatment
						{
							others.Add(ant.Id, ant.Location);
						}
					}

					//Move the antenna
					DataModel.GnssAntenna.Location = location;

					GnssAntennaViewObject gnssObject = e.Item as GnssAntennaViewObject;
					// Update the offset properties of the secondary antennas 
					foreach(KeyValuePair<int, PointF3D> pair in others)
					{
						GnssSecondaryAntennaModelObject antenna = DataModel.GnssAntenna.SecondaryAntennaByIdentifier(pair.Key);

						PointF3D candidate = PointToVesselReferencePointSystem(pair.Value);
						float length;
						float heading;
						float height;
						// A secondary antenna is updated only when the offset can be computed and
						// it also passes the offset limits. Otherwise it keeps its old model and
						// view values, and the error text is not reported.
						if(DataModel.GnssAntenna.OffsetOfSecondaryAntenna(candidate, out length, out heading, out height)
							&& ValidateGnssSensorOffsets(length, heading, height, out errorMessage))
						{
							PointF3D offset = new PointF3D(length, heading, height);
							// Depending on the user's reference point, the height sign may be
							// flipped before the values are written.
							offset = SecondaryAntennaToUserReferencePointSystem(offset);
							// The model and the view object get the same three values so they stay
							// in step.
							antenna.BaselineLength = offset.X;
							antenna.HeadingOffset = offset.Y;
							antenna.HeightDifference = offset.Z;

							GnssSecondaryAntennaViewObject secondaryAntennaView = gnssObject.SecondaryAntennaByIdentifier(pair.Key);
							secondaryAntennaView.BaselineLength = offset.X;
							secondaryAntennaView.HeadingOffset = offset.Y;
							secondaryAntennaView.HeightDifference = offset.Z;
						}
					}

					e.VerifiedItem = e.Item;
					OnConfigurationModified(EventArgs.Empty);
				}
				else
				{
					e.VerifiedItem = validEquipment;
				}
			}
			else if(eqObject.EquipmentType == EquipmentType.GnssSecondaryAntenna)
			{
				GnssSecondaryAntennaViewObject antennaView = e.Item as GnssSecondaryAntennaViewObject;

				// If no secondary antenna has this Id, a valid edit is neither applied nor
				// verified, and no modification is signalled.
				GnssSecondaryAntennaModelObject antenna = DataModel.GnssAntenna.SecondaryAntennaByIdentifier(antennaView.Id);
				if(validModification)
				{
					if(antenna != null)
					{
						antenna.BaselineLength = antennaView.BaselineLength;
						antenna.HeadingOffset = antennaView.HeadingOffset;
						antenna.HeightDifference = antennaView.HeightDifference;
						antenna.BeamMounted = antennaView.BeamMounted;

						e.VerifiedItem = e.Item;
						OnConfigurationModified(EventArgs.Empty);
					}
				}
				else
				{
					e.VerifiedItem = validEquipment;
				}
			}
		}

		/// <summary>
		/// Cancel is set when validation fails; the message and the suggested valid item go back to
		/// the view.
		/// </summary>
		private void OnEquipmentValidating(object sender, ItemValidationEventArgs<IConfigurationViewObject> e)
		{
			string errorMessage;
			IEquipmentViewObject validEquipment;
			e.Cancel = !ValidateSensor(e.Item as IEquipmentViewObject, out errorMessage, out validEquipment);
			e.ErrorMessage = errorMessage;
			e.ValidItem = validEquipment;
		}

		/// <summary>
		/// For a secondary antenna the checks run in this order: a NaN heading, the heading range,
		/// then ValidateGnssSensorOffsets. On failure, the returned clone's location is reset to
		/// the model antenna's location in the user system. A primary antenna is checked by
		/// ValidateSensorPosition. Any other equipment type passes with an empty message.
		/// </summary>
		private bool ValidateSensor(IEquipmentViewObject equipment, out string errorMessage, out IEquipmentViewObject validEquipment)
		{
			errorMessage = string.Empty;
			validEquipment = equipment;

			if(equipment.EquipmentType == EquipmentType.GnssSecondaryAntenna)
			{
				// Verify GNSS offsets
				IGnssAntennaViewOffsetSupport gnssSensor = equipment as IGnssAntennaViewOffsetSupport;
				if(gnssSensor == null)
				{
					errorMessage = "Equipment is not a GNSS sensor";
					return false;
				}
				GnssSecondaryAntennaModelObject modelSensor = DataModel.GnssAntenna.SecondaryAntennaByIdentifier(gnssSensor.Id);

				// A clone is used as the fallback, so resetting its location leaves the item being
				// edited unchanged.
				IGnssAntennaViewOffsetSupport validOffsets = validEquipment.Clone() as IGnssAntennaViewOffsetSupport;
				if(validOffsets == null)
				{
					errorMessage = "Invalid equipment, secondary antenna";
					return false;
				}
				validEquipment = validOffsets;

				if(float.IsNaN(gnssSensor.HeadingOffset))
				{
					errorMessage = "Heading offset is invalid";
					if(modelSensor != null)
					{
						validOffsets.Location = PointToUserReferencePointSystem(modelSensor.Location);
					}
					return false;
				}
				// The heading is in radians and must lie strictly inside (-2π, 2π). For example,
				// 6.3 is rejected because 2π ≈ 6.2832.
				if(gnssSensor.HeadingOffset <= -2f * (float)Math.PI || gnssSensor.HeadingOffset >= 2f * (float)Math.PI)
				{
					errorMessage = "Heading offset should be within the range <-360, 360> degrees";
					if(modelSensor != null)
					{
						validOffsets.Location = PointToUserReferencePointSystem(modelSensor.Location);
					}
					return false;
				}
				if(!ValidateGnssSensorOffsets(gnssSensor.BaselineLength, gnssSensor.HeadingOffset, gnssSensor.HeightDifference, out errorMessage))
				{
					if(modelSensor != null)
					{
						validOffsets.Location = PointToUserReferencePointSystem(modelSensor.Location);
					}
					return false;
				}
			}
			else if(equipment.EquipmentType == EquipmentType.GnssAntenna)
			{
				if(!ValidateSensorPosition(equipment, out errorMessage, out validEquipment))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// The checks stop at the first failure, in this order: NaN baseline, negative baseline,
		/// the product-specific maximum, NaN height, too short a baseline for a non-zero height,
		/// then the height-to-baseline ratio.
		/// </summary>
		private bool ValidateGnssSensorOffsets(float baselineLength, float headingOffset, float heightDifference, out string errorMessage)
		{
			errorMessage = string.Empty;

			if(float.IsNaN(baselineLength))
			{
				errorMessage = "Baseline length is invalid";
				return false;
			}
			if(baselineLength < 0)
			{
				errorMessage = "Baseline length must be positive";
				return false;
			}
			// The maximum of 5 applies only when the product check succeeds; the message formats
			// that limit through Distance.
			if(TaltezoProductUtils.IsSeapath(Product) && baselineLength > 5)
			{
				errorMessage = "Baseline length cannot exceed " + Distance.FormatDistance(5) + " " + Distance.Unit(5);
				return false;
			}
			if(float.IsNaN(heightDifference))
			{
				errorMessage = "Height difference is invalid";
				return false;
			}
			// This rejects a non-zero height when the baseline is under 0.01, before the ratio
			// below is computed.
			if(Math.Abs(heightDifference) > 0 && Math.Abs(baselineLength) < 0.01)
			{
				errorMessage = "Baseline length too short";
				return false;
			}
			// For example, baseline 2 with height 1.5 gives 0.75 and passes, while height 2.5
			// gives 1.25 and fails. A zero baseline with zero height gives a NaN ratio; the
			// comparison is then false, so those values pass.
			if(Math.Abs(heightDifference / baselineLength) > 1)
			{
				errorMessage = "Height difference and baseline length ratio has to be in interval [-1, 1]";
				return false;
			}

			return true;
		}

		/// <summary>
		/// The position is checked in the vessel reference system against |X| ≤ 1000, |Y| ≤ 500 and
		/// |Z| ≤ 1000. On failure, the fallback location is set to the model antenna's current
		/// location in user coordinates.
		/// </summary>
		private bool ValidateSensorPosition(IEquipmentViewObject equipment, out string errorMessage, out IEquipmentViewObject validEquipment)
		{
			errorMessage = string.Empty;
			validEquipment = equipment;

			PointF3D location = PointToVesselReferencePointSystem(equipment.Location);

			if(Math.Abs(location.X) > 1000)
			{
				errorMessage = "X coordinate of GNSS location exceeds valid range.";
				// Here the fallback is a clone of the item.
				validEquipment = equipment.Clone() as IEquipmentViewObject;
				if(validEquipment != null)
				{
					validEquipment.Location = PointToUserReferencePointSystem(DataModel.GnssAntenna.Location);
				}
				return false;
			}
			if(Math.Abs(location.Y) > 500)
			{
				errorMessage = "Y coordinate of GNSS location exceeds valid range.";
				// In this branch and the Z branch, validEquipment still refers to the passed item,
				// so the restored location is written onto that item itself.
				validEquipment.Location = PointToUserReferencePointSystem(DataModel.GnssAntenna.Location);
				return false;
			}
			if(Math.Abs(location.Z) > 1000)
			{
				errorMessage = "Z coordinate of GNSS location exceeds valid range.";
				validEquipment.Location = PointToUserReferencePointSystem(DataModel.GnssAntenna.Location);
				return false;
			}

			return true;
		}

		//=============================================================================
		public override ISubView PrepareForView(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals,
			IDictionary<string, ConfigurationPanelSpecification> panels)
		{
			// DataChanged is detached before loading, so the reload raises no change events and
			// the handler is not attached twice when it is added again at the end.
			DataModel.Clear();
			View.Clear();
			View.DataChanged -= OnDataChanged;

			//Checks for external parameters (vessel.geometry, mru.geometry)
			if(!externals.ContainsKey(VesselGeometryKey))
			{
				// On any failure, an error status is set and null is returned, and the view stays
				// detached from DataChanged. Monitoring points are the only optional external.
				ErrorStatusMessage = "GNSS geometry: Bad configuration - Vessel geometry not available.";
				return null;
			}
			if(!externals.ContainsKey(MruGeometryKey))
			{
				ErrorStatusMessage = "GNSS geometry: Bad configuration - IMU geometry not available.";
				return null;
			}
			if(!externals.ContainsKey(SensorGeometryKey))
			{
				ErrorStatusMessage = "GNSS geometry: Bad configuration - Sensor geometry not available.";
				return null;
			}

			//General checks for load vessel data and mru data
			if(!DataModel.LoadVesselGeometry(externals[VesselGeometryKey], RemoteUnit))
			{
				ErrorStatusMessage = "GNSS geometry: Failed to load vessel geometry";
				return null;
			}

			if(!DataModel.LoadMru(externals[MruGeometryKey], null))
			{
				ErrorStatusMessage = "GNSS geometry: Failed to load IMU geometry";
				return null;
			}

			// The translator has to be built after the IMU load because it needs the IMU location.
			// The CG, GNSS, sensor and monitoring-point loads below all use it.
			MRUTranslator = new ReferencePointTranslator(DataModel.MRUModel.Location);

			//Load the current CG location (which is the vessel geometry reference point)
			DataModel.LoadCG(externals[VesselGeometryKey], MRUTranslator);

			if(!LoadGnssSensor(storageContainer, MRUTranslator))
			{
				ErrorStatusMessage = "GNSS geometry: Failed to load parameters.";
				return null;
			}

			//If we managed to load the mrc gnss geometry - continue
			//and load Taltezo Sensor geometry and monitoringpoints
			DataModel.LoadSensors(externals[SensorGeometryKey], "GNSS", MRUTranslator);
			if(externals.ContainsKey(MPGeometryKey))
			{
				DataModel.LoadMonitoringPoints(externals[MPGeometryKey], MRUTranslator);
			}

			// The view receives the antenna location converted by the translator's NativeToSystem.
			View.MruArmToGnssLocation = MRUTranslator.NativeToSystem(DataModel.GnssAntenna.Location);

			//Call the overridden method to prepare the data before presentation in the view.
			RepopulateView();

			//Register event handlers to signal that data has been changed.
			View.DataChanged += OnDataChanged;

			return View;
		}

		//=============================================================================
		public override bool PrepareForSave(IStorageContainer storageContainer, IDictionary<string, IStorageContainer> externals, SaveReason reason)
		{
			// Returns false when no antenna has been loaded, for example after a failed
			// PrepareForView.
			if(DataModel.GnssAntenna == null)
			{
				return false;
			}

			// Existing comment notes the IMU may have changed; the reload keeps the translator and
			// the saved antenna geometry consistent with it.
			if(!DataModel.LoadMru(externals[MruGeometryKey], null)) // Reload MRU, could have been modified
			{
				ErrorStatusMessage = "Save Vessel Geometry: Failed to reload MRU geometry";
				return false;
			}

			MRUTranslator = new ReferencePointTranslator(DataModel.MRUModel.Location);

			// The antenna is saved to the container's parent, the same place LoadGnssSensor reads
			// from.
			if(!DataModel.GnssAntenna.Save(storageContainer.Parent, MRUTranslator))
			{
				return false;
			}

			View.MruArmToGnssLocation = MRUTranslator.NativeToSystem(DataModel.GnssAntenna.Location);

			return true;
		}

		//=============================================================================
		public override void ShowView()
		{
			base.ShowView();
			View.ShowEquipmentVisible = false; // Geometry -> Equipment won't be needed for GNSS
			View.ShowMonitoringPointsVisible = true;
			View.ShowSensorsVisible = true;
		}

		public override void PopulateView()
		{
			// The view is hidden while it is rebuilt and shown again at the end.
			View.HideView();

			//Call thie inherited method so the base geometry data is populated
			base.PopulateView();

			// Only the primary antenna is added here, with zero offsets and both flags false.
			if(DataModel.GnssAntenna.EquipmentType == EquipmentType.GnssAntenna)
			{
				GnssAntennaModelObject modelObject = DataModel.GnssAntenna;
				PointF3D location = PointToUserReferencePointSystem(modelObject.Location);

				//Add the single GNSS Sensor
				View.AddGnssSensor(modelObject.Id, modelObject.Name, modelObject.EquipmentType, location, modelObject.Size,
					modelObject.Direction, 0, 0, 0, false, false);
			}

			View.ShowView();
		}

		/// <summary>
		/// Returns the union of the primary and secondary antenna boxes, shifted by the reference
		/// point. X and Y come from the XY-plane union and Z from the XZ-plane union. The result is
		/// empty when the primary antenna is missing or its location or size is invalid.
		/// </summary>
		protected override BoxF ComputeOtherBoundary(ReferencePoint referencePoint)
		{
			// Add the GNSS sensor size if available
			GnssAntennaModelObject antenna = DataModel.GnssAntenna;
			if(antenna == null || !antenna.Location.IsValid || !antenna.Size.IsValid)
			{
				return BoxF.Empty;
			}

			BoxF bounds = new BoxF(antenna.Bounds);
			bounds += referencePoint.Location;
			RectangleF xyBounds = bounds.XYPlane;
			RectangleF xzBounds = bounds.XZPlane;

			foreach(GnssSecondaryAntennaModelObject secondary in antenna.SecondaryAntennas)
			{
				bounds = new BoxF(secondary.Bounds);
				bounds += referencePoint.Location;

				xyBounds = RectangleUnion(xyBounds, bounds.XYPlane);
				xzBounds = RectangleUnion(xzBounds, bounds.XZPlane);
			}

			return new BoxF(xyBounds.Left, xyBounds.Top, xzBounds.Top,
				xyBounds.Width, xyBounds.Height, xzBounds.Height);
		}

		//=============================================================================
		private bool LoadGnssSensor(IStorageContainer storageContainer, IReferencePointTranslator translator)
		{
			if(storageContainer == null)
			{
				ErrorStatusMessage = "GNSS geometry: No storage container";
				return false;
			}

			// Success needs both a true load result and a non-null antenna afterwards.
			bool modelValid = DataModel.LoadGnssSensor(storageContainer.Parent, translator);

			if(DataModel.GnssAntenna != null && modelValid)
			{
				return true;
			}

			//Note: Geometry for MRC read - BUT something went wrong when parsing the data
			ErrorStatusMessage = "GNSS geometry: Loading GNSS parameters for MRC failed.";

			return false;
		}

		/// <summary>
		/// Only the Z sign may change: it is negated when the user's reference point has its Z axis
		/// oriented down. Length and heading are passed through unchanged.
		/// </summary>
		private PointF3D SecondaryAntennaToUserReferencePointSystem(PointF3D candidate)
		{
			ReferencePoint userRP = ReferencePoint;

			// Return unchanged if user's chosen RP is unchanged since init/load/reset
			if(userRP.Equals(DataModel.ReferencePoint))
			{
				return candidate;
			}

			// The no-offset element is not transformed so only offsets in X, Y and Z-dimensions are flipped
			PointF3D result = new PointF3D(candidate.X, candidate.Y, userRP.Orientation.Z == AxisOrientation.Down
				? -candidate.Z
				: candidate.Z);

			return result;
		}

		protected override bool FilterEquipmentItem(EquipmentType type)
		{
			// Geometry -> Equipment can't contain anything
			if(type == EquipmentType.GnssAntenna || type == EquipmentType.GnssSecondaryAntenna)
			{
				// Returns true for both antenna types; all other types are decided by the base
				// class.
				return true;
			}
			return base.FilterEquipmentItem(type);
		}
	}
}
