using System;
using System.Collections.Generic;

namespace Taltezo.CommonNG.VesselModels.Models
{
    /// <summary>
    /// Dictionary key for a sensor: its type and instance number.
    /// </summary>
    public class SensorKey<T> : IEquatable<SensorKey<T>>
    {
        public SensorKey(T sensorType, int instance)
        {
            SensorType = sensorType;
            Instance = instance;
        }

        public T SensorType { get; private set; }

        public int Instance { get; private set; }

        public bool Equals(SensorKey<T> other)
        {
            return other != null && EqualityComparer<T>.Default.Equals(SensorType, other.SensorType) && Instance == other.Instance;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SensorKey<T>);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<T>.Default.GetHashCode(SensorType) ^ Instance;
        }
    }
}
