/*
 * A disposable server handle that is started on a connection with an abnormal-mode flag and then
 * committed or stopped; errors come back through out messages or LastError.
 */
using System;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Utility
{
    public interface IConfigServer : IDisposable
    {
        bool Started { get; }
	    string LastError { get; }

        bool Start(IDisposable connection, bool abnormalMode, out string errorMessage);
        bool Stop();
        bool Commit(out string errorMessage);
    }
}
