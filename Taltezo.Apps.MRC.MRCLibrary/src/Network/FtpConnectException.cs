/*
 * An exception that carries only a message, which it passes to the base Exception.
 */
using System;

namespace Taltezo.Apps.MRC.MRCLibrary.Network
{
  public class FtpConnectException : Exception
  {
    public FtpConnectException(string message) : base(message)
    {
    }
  }
}
