namespace Taltezo.SwlibWrapper.Network
{
    /// <summary>
    /// One message: an ordered list of text fields.
    /// </summary>
    public interface IPicdMessage
    {
        void AddField(string field);

        int NumFields { get; }

        string GetField(int index);
    }
}
