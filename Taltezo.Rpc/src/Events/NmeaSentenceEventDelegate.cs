/*
 * Declares the handler signature for events that deliver NMEA sentences.
 */
namespace Taltezo.Rpc.Events
{
    public delegate void NmeaSentenceEventHandler(object source, NmeaSentenceEventArgs args);
}
