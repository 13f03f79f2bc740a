/*
 * Builds a new command object for restarting the remote application or for asking its version.
 */
namespace Taltezo.Rpc.AppController
{
    public static class AppControllerCommandFactory
    {
        public static RestartApplicationRpcCmd RestartApplication()
        {
            return new RestartApplicationRpcCmd();
        }

        public static InfoVerRpcCmd RequestVersionInfo()
        {
            return new InfoVerRpcCmd();
        }
    }
}
