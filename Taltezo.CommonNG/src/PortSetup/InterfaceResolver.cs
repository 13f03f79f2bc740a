using System;

namespace Taltezo.CommonNG.PortSetup
{
    /// <summary>
    /// Maps physical port names to logical ones and back through the resolvers that the
    /// application registers. Without a resolver every lookup gives null.
    /// </summary>
    public static class InterfaceResolver
    {
        private const string NONE = "none";

        public static Func<string, string> LogicalNameResolver { get; set; }

        public static Func<string, string> PhysicalNameResolver { get; set; }

        public static string GetLogicalName(string physicalName)
        {
            return LogicalNameResolver == null ? null : LogicalNameResolver(physicalName);
        }

        public static string GetLogicalName(bool keepNone, string physicalName)
        {
            if (keepNone && string.Equals(physicalName, NONE, StringComparison.OrdinalIgnoreCase))
            {
                return NONE;
            }
            return GetLogicalName(physicalName);
        }

        public static string GetPhysicalName(string logicalName)
        {
            return PhysicalNameResolver == null ? null : PhysicalNameResolver(logicalName);
        }
    }
}
