/*
 * Declares a class with only a parameterless constructor and no state.
 */
namespace Taltezo.Apps.MRC.MRCLibrary.Receivers
{
    class MruSerialDataReceiver
    {
        public MruSerialDataReceiver()
        {
        }
    }
}
