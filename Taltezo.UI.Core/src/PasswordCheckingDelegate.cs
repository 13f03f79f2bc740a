namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// Checks whether the given password is valid for the given system mode.
    /// </summary>
    public delegate bool PasswordCheckingDelegate(SystemMode mode, string password);
}
