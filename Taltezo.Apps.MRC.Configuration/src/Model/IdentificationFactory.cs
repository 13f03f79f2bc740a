/*
 * Hands out running integer identifiers per equipment type from one lazily created shared
 * instance. Each type's counter starts at the base that EquipmentOffset gives it, so types in
 * different groups draw from separate numeric ranges. Clear resets every counter to its base.
 */
using System;
using System.Collections.Generic;
using Taltezo.Sensors.MRUV;
 
using Taltezo.CommonNG.VesselModels.Enums; // For EquipmentType
 
namespace Taltezo.Apps.MRC.Configuration.Model
{
	public class IdentificationFactory
	{
	 
		#region Singleton
	 
		private static IdentificationFactory _instance;
	 
		protected IdentificationFactory()
		{
			Clear();
		}
	 
		public static IdentificationFactory Instance
		{
			get 
			{ 
				return _instance ?? (_instance = new IdentificationFactory());
			}
		}
	 
		#endregion
	 
		private Dictionary<EquipmentType,int > _identifierDictionary;  
		
		/// <summary>
		/// Types in the same case share a base, so their identifiers overlap; any type not listed
		/// starts at 0.
		/// </summary>
		public int EquipmentOffset(EquipmentType equipmentType)
		{
			var offset = 0;
			switch ( equipmentType )
			{
				case EquipmentType.GnssAntenna:
				case EquipmentType.IntegratedNavigationIndex:
				case EquipmentType.MotionSensor:
				case EquipmentType.MotionCorrection:
					offset = 0;
					break;
				case EquipmentType.RateOfTurnSensor:
				case EquipmentType.AidedTransform:
					offset = 50; // reserved for more Antenna related
					break;
			
				case EquipmentType.MRU:
					offset = 100; // reserved for more Sensor related
					break;
			case EquipmentType.Compass:
					offset = 200;  // reserved for more Compass related
					break;
				case EquipmentType.WindSensor:
					offset = 300; // reserved
					break;
				case EquipmentType.Thruster:
					offset = 400; // reserved
					break;
			}
			return offset;
		}
	 
		/// <summary>
		/// Mows maps to 100 and Bs221 to 200; every other sensor type maps to 0.
		/// </summary>
		public int SensorOffset(SensorType sensorType)
		{
			var offset = 0;
			if ( sensorType == SensorType.Mows )
				offset = 100; // reserved for more Sensor related
			else if (sensorType == SensorType.Bs221)
				offset = 200;  // reserved for more Compass related
			return offset;
		}

		/// <summary>
		/// Returns the current value and then increments it: after Clear, MRU yields 100, then 101.
		/// </summary>
		public int NextIdentifier(EquipmentType type)
		{
			return _identifierDictionary[type]++;		
		}

		/// <summary>
		/// Builds a new dictionary with an entry for each EquipmentType value, dropping all earlier
		/// counts.
		/// </summary>
		public void Clear()
		{
			var types = Enum.GetValues(typeof (EquipmentType));
			_identifierDictionary = new Dictionary<EquipmentType, int>(types.Length); 
			foreach (EquipmentType type in types)
			{
				_identifierDictionary.Add( type ,EquipmentOffset(type));				
			}
		}
	}
}
