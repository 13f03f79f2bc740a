namespace Taltezo.UI.Core.Interfaces
{
	/// <summary>
	/// Interface for UI components that require user input and various system-user
	/// interactions.
	/// </summary>
	public interface IUserInputException<in TKeysType>
	{
		/// <summary>
		/// Handles a key press. TKeysType is contravariant, so a handler for a base key type can
		/// take a more specific one.
		/// </summary>
		void HandleKeyPress(TKeysType key);
	}
}
