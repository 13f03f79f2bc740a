/*
 * Stands in as a fixed vessel model whose dimensions, draught and survey origin are constants, so
 * most setters throw away what they receive. CG is the only property that keeps an assigned value.
 * Every validate, load and save call reports failure or does nothing, and all three validators
 * give the message "Not supported". Each read of VesselSpecification builds a new basic
 * ship-shaped specification.
 */
using System;
using Taltezo.CommonNG.VesselModels.Models;
using Taltezo.Infrastructure.Geometry;
using Taltezo.Infrastructure.Vessel;
using Taltezo.UI.WinForms.Drawing.Vessel;
using SolteTor.Ui.Drawing;

namespace Taltezo.Apps.MRC.Configuration.Model.VesselConfiguration
{
    public class DefaultVesselModelObject : IVesselModelObject
    {
        /// <summary>
        /// Auto-property, so unlike the other members it stores and returns whatever is assigned.
        /// </summary>
        public PointF3D CG { get; set; }

        public float LOA { get { return 100; } set { } }

        public float Beam { get { return 20; } set { } }

        public float Depth
        {
            get
            {
                return 10;
            }

            set
            {
                // The setter keeps nothing. It only rejects zero or negative input, so assigning 5
                // is silently ignored while assigning 0 or -1 throws ArgumentOutOfRangeException.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
            }
        }

        public float Height { get { return 27.907f; } set { } }

        public float Draught { get { return 3.5f; } set { } }

        public PointF3D SurveyOrigin { get { return PointF3D.Default; } set { } }

        public ushort VesselModelChecksum { get { return 0; } set { } }

        public float ProximityLimit { get { return 0; } set { } }

        public IVesselShapeSpecification VesselSpecification
        {
            // Each read returns a fresh object, so two reads are never the same reference even
            // though both describe the Ship shape.
            get { return new BasicVesselShapeSpecification(SymbolShape.Ship); }
            set { }
        }

        public bool ValidateLoa(float newLoa, out string errorMessage)
        {
            // The out parameter must be assigned, and callers get the same text from all three
            // validators.
            errorMessage = "Not supported";
            return false;
        }

        public bool ValidateBeam(float newBeam, out string errorMessage)
        {
            errorMessage = "Not supported";
            return false;
        }

        public bool ValidateHeight(float newHeight, out string errorMessage)
        {
            errorMessage = "Not supported";
            return false;
        }

        public bool Load(IStorageContainer container, bool loadRemote)
        {
            return false;
        }

        public bool Save(IStorageContainer container, bool storeRemote)
        {
            return false;
        }

        public bool LoadCG(IStorageContainer storageContainer, IReferencePointTranslator translator)
        {
            return false;
        }

        public bool SaveCG(IStorageContainer storageContainer, IReferencePointTranslator translator)
        {
            return false;
        }

        public bool IsVesselShapeLocatedRemote { get { return false; } }

        public bool IsVesselShapeCustomized { get { return false; } }

        public string Data { get { return ""; } }

        public bool LoadSpecification(SymbolShape symbolShape, string symbolFormat, bool remote)
        {
            return false;
        }
        public bool LoadFromExternalSource(IExternalSource externalSource)
        {
            return false;
        }
        public void SetDefaultShape(IStorageContainer c, bool r)
        { }
    }
}
