/*
 * Stands in for a removed monitoring point and keeps the deleted object's context name and Id,
 * while every other getter reports an empty, invalid or null value. Save rewrites the matching
 * storage entry as a disabled point named MP at the origin. Both forms of Load always fail. Apart
 * from ContextName, Direction and Description are the only members that store what is assigned.
 */
using System;
using System.Collections.Generic;
using Taltezo.Apps.MRC.Configuration.Model.MonitoringPoint;
using Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Interface;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Sensors.MRUV;

namespace Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration.Implementation
{
    public class DeletedMonitoringPointModelObject : IMonitoringPointModelObject
    {
        public DeletedMonitoringPointModelObject(IConfigurationModelObject deletedObject)
        {
            ContextName = deletedObject.ContextName;
            Id = deletedObject.Id;
        }

        public MonitoringPointType MonitoringPointType{ get { return MonitoringPointType.Invalid; }}

        public ISensorModelObject Sensor
        {
            get { return  null; }
            // Nothing is stored. A null value throws ArgumentNullException and any other value is
            // dropped, so the getter still returns null.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
            }
        }

        public IMonitoringPointAttachmentModelObject Attachment { get { return null; } }

        public bool IsValid { get { return false; } }

        public bool Load(IStorageContainer container, IReferencePointTranslator translator, IDictionary<SensorKey<SensorType>, ISensorModelObject> sensorList)
        {
            return false;
        }

        public int Id { get; }

        public string Name { get { return "Deleted"; } set { } }

        public PointF3D Location { get { return PointF3D.Empty; } set { } }

        public SizeF3D Size { get { return SizeF3D.Empty; } set { } }

        public BoxF Bounds { get { return new BoxF(PointF3D.Default, SizeF3D.Default); } }

        public string ContextName { get; set; }

        public bool Load(IStorageContainer container, IReferencePointTranslator translator)
        {
            return false;
        }

        public bool Save(IStorageContainer container, IReferencePointTranslator translator)
        {
            if (container == null || !string.Equals(container.Identifier, ContextName, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
    
            container.SetString("Name", "MP");

            // LeverArm is tried only when SetString for Location returns false, and its own result
            // is ignored.
            if (!container.SetString("Location", "0.000 0.000 0.000"))
            {
                container.SetString("LeverArm", "0.000 0.000 0.000");
            }

            container.SetInteger("Enable", 0);

            // Returns true once the identifier has matched, whatever the individual writes
            // reported.
            return true;
        }

        public float Direction { get; set; }

        /// <summary>
        /// Attachments are discarded, so Attachment stays null.
        /// </summary>
        public void AddAttachment(IMonitoringPointAttachmentModelObject attachment)
        {}

        public string Description { get; set; }
    }
}
