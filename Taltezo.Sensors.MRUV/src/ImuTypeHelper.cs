namespace Taltezo.Sensors.MRUV
{
    /// <summary>
    /// The family of each IMU type.
    /// </summary>
    public static class ImuTypeHelper
    {
        public static IMUFamily Family(IMUType type)
        {
            var name = type.ToString();
            if (name.StartsWith("MRUV_"))
            {
                return IMUFamily.MRU;
            }
            if (name.StartsWith("MGC_"))
            {
                return IMUFamily.MGC;
            }
            if (name.StartsWith("MiniMRU_"))
            {
                return IMUFamily.MiniMRU;
            }
            return IMUFamily.Undefined;
        }

        public static bool IsMgc(IMUType type)
        {
            return Family(type) == IMUFamily.MGC;
        }
    }
}
