namespace HWP
{
    public static class BSP
    {
        public enum HWPFormFactor
        {
            Rack,
            Pc
        }

        public static HWPFormFactor FormFactor => HWPFormFactor.Pc;
    }
}
