using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;
using Taltezo.CommonNG.VesselModels.Enums;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.UI.Core.AppInfo;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface
{
	public interface IHpXpG2Model
	{
		HpXpG2Mode Mode { get; set; }
		HpXpG2System UseSystem { get; set; }
		/// <summary>
		/// FLAG_SOL_STAT=1: Solution status data items (poor quality; no lock on code; no sync) will be ignored (REVERTED NOT INVERTED) 
		/// </summary>
		bool UseSolutionStatus { get; set; }
		/// <summary>
		/// ClockOrbModeRec1 and ClockOrbModeRec2 are kept as separate settings.
		/// </summary>
		HpXpG2SolutionMode ClockOrbModeRec1 { get; set; }
		HpXpG2SolutionMode ClockOrbModeRec2 { get; set; }
		int PrimaryLink { get; set; }

		/// <summary>
		/// The capability checks take the product on every call instead of storing it. Each result
		/// therefore follows whichever product the caller passes in.
		/// </summary>
		bool SupportsHpXpG2(TaltezoProduct product);
		bool SupportsG2(TaltezoProduct product);
		bool SupportsGlonass(TaltezoProduct product);
		bool MayChangeG2Mode(TaltezoProduct product);

		bool Load(IStorageContainer storageContainer);

		/// <summary>
		/// Loads the possible DGNSS links
		/// </summary>
		/// <param name="container"></param>
		/// <returns>Id, Name</returns>
		IDictionary<int, string> LoadDgnssLinks(IStorageContainer container);

		/// <summary>
		/// Returns false on failure. Loading and saving use separate calls and containers, so a
		/// failed Save does not undo a prior Load.
		/// </summary>
		bool Save(IStorageContainer storageContainer);
	}
}
