/*
 * Models a monitoring point whose numeric Id is taken from its context name. Its size is fixed at
 * 5 by 5 by 5. It adds a Name entry to what the base class loads and saves, and it is valid
 * exactly when its lever arm is valid.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using log4net;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;

namespace Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint
{
    public class MonitoringPointModelObject : BaseModelObject, IMonitoringPointModelObject
    {
        private readonly static ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Matches names such as "MP12", "MP.12" or "Location.7", giving identifier 12 or 7; letter
        /// case is ignored by the match options.
        /// </summary>
        private const string IDPattern = @"^(?:MP|Location)\.?(?<identifier>\d+)$";

        public MonitoringPointModelObject(string contextName)
            : base(contextName)
        {
            Id = ParseId(ContextName);
        }

        public MonitoringPointType MonitoringPointType
        {
            get { return MonitoringPointType.MonitoringPoint; }
        }

        public override SizeF3D Size
        {
            get
            {
                return new SizeF3D(5, 5, 5);
            }
            // Assignments are ignored, so Size always reads back as 5 by 5 by 5.
            set
            { }
        }

        public override bool Load(IStorageContainer container,
            IReferencePointTranslator translator)
        {
            if (!base.Load(container, translator))
            {
                return false;
            }
            // Name is read only after the base load succeeds; a failed base load leaves Name
            // unchanged.
            Name = container.GetString("Name");
            return true;
        }

        public override bool Save(IStorageContainer container,
            IReferencePointTranslator translator)
        {
            // The && short-circuits: if writing Name fails, base.Save is never called.
            return container.SetString("Name", Name) && base.Save(container, translator);
        }

        public virtual bool IsValid
        {
            get { return LeverArmIsValid; }
        }

        private static int ParseId(string contextName)
        {

            var match = Regex.Match(contextName, IDPattern, RegexOptions.IgnoreCase);
            if (match.Success)
            {
                // The group holds only digits, so the conversion gets a plain number; a digit run
                // beyond int range makes Convert.ToInt32 throw instead of falling back.
                return Convert.ToInt32(match.Groups["identifier"].Value, CultureInfo.InvariantCulture);
            }
            // Names that do not match, such as "MP" or "MP12a", give Id 0.
            Log.Warn("Unable to parse MP id, defaulting to 0.");
            return 0;
        }


    }

}
