/*
 * Provides a lookup from data item IDs to a record holding the ID, an older numeric ID and a
 * display name.
 */
using System.Collections.Generic;

namespace Taltezo.Sensors.MRUV {
	public class MruReferences
	{
		/// <summary>
		/// ID, OldID and Name are set together by the table below; ID 15, for example, pairs with
		/// OldID 307.
		/// </summary>
		public class MruReference
		{
			public int ID { get; set; }
			public int OldID { get; set; }
			public string Name { get; set; }
		}

		/// <summary>
		/// Builds a new 25-entry dictionary on every read, so changes a caller makes to the
		/// returned dictionary are not seen by later reads. Each key equals its entry's ID. Names
		/// repeat (AccMonD for both 78 and 88, for instance), so a name does not identify a single
		/// entry.
		/// </summary>
		public Dictionary<int, MruReference> ReferenceDictionary
		{
			get
			{
				var result = new Dictionary<int, MruReference>(){
					{15, new MruReference{ID= 15, OldID=307, Name = "AccMonRawE"}}
					,{16, new MruReference{ID= 16, OldID=308, Name = "AccMonRawD"}}
					,{17, new MruReference{ID= 17, OldID=300, Name = "AccMonRawF"}}
					,{18, new MruReference{ID= 18, OldID=301, Name = "AccMonRawS"}}
					,{19, new MruReference{ID= 19, OldID=302, Name = "AccMonRawD"}}
					,{76, new MruReference{ID= 76, OldID=309, Name = "AccMonN"}}
					,{77, new MruReference{ID= 77, OldID=310, Name = "AccMonE"}}
					,{78, new MruReference{ID= 78, OldID=311, Name = "AccMonD"}}
					,{86, new MruReference{ID= 86, OldID=303, Name = "AccMonF"}}
					,{87, new MruReference{ID= 87, OldID=304, Name = "AccMonS"}}
					,{88, new MruReference{ID= 88, OldID=305, Name = "AccMonD"}}
					,{100, new MruReference{ID= 100, OldID=330, Name = "PosMonN"}}
					,{101, new MruReference{ID= 101, OldID=331, Name = "PosMonE"}}
					,{102, new MruReference{ID= 102, OldID=332, Name = "PosMonD"}}
					,{103, new MruReference{ID= 103, OldID=324, Name = "PosMonF"}}
					,{104, new MruReference{ID= 104, OldID=325, Name = "PosMonS"}}
					,{105, new MruReference{ID= 105, OldID=326, Name = "PosMonD"}}
					,{109, new MruReference{ID= 109, OldID=329, Name = "LA PosMonD"}}
					,{110, new MruReference{ID= 110, OldID=318, Name = "VelMonN"}}
					,{111, new MruReference{ID= 111, OldID=319, Name = "VelMonE"}}
					,{112, new MruReference{ID= 112, OldID=320, Name = "VelMonD"}}
					,{113, new MruReference{ID= 113, OldID=312, Name = "VelMonF"}}
					,{114, new MruReference{ID= 114, OldID=313, Name = "VelMonS"}}
					,{115, new MruReference{ID= 115, OldID=314, Name = "VelMonD"}}
					,{119, new MruReference{ID= 119, OldID=323, Name = "LA VelMonD"}}
			};
				return result;
			}
		}
	}
}
