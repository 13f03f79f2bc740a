/*
 * Shows the alert-handling value as a plain ushort; the model wraps it in DirtyValue.
 */
using System;

namespace Taltezo.Apps.MRC.Configuration.Windowed.View.Subview.Interface
{
	public interface IMruAlertHandlingView : ISubView, IDisposable
	{
		ushort AlertHandlingValue { get; set; }
	}
}
