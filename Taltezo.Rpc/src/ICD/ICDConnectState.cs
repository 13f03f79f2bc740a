namespace Taltezo.Rpc.ICD
{
    public class ICDConnectState
    {
        public bool Connected { get; set; }
    }
}
