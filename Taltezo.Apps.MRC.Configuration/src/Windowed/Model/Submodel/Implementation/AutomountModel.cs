/*
 * Holds two independent roll/pitch/yaw triples and an image string for one identifier that is
 * fixed at construction, with no validation or unit conversion. Each triple can be written one
 * axis at a time through its properties, or all at once through its save method. The main-rotation
 * save also replaces the image, so the image string matches the last main-rotation save unless it
 * is set directly afterwards.
 */
using Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Implementation
{
    class AutomountModel : IAutomountModel
    {
        private double _mainRotRoll;
        private double _mainRotPitch;
        private double _mainRotYaw;
        private double _mountAngRoll;
        private double _mountAngPitch;
        private double _mountAngYaw;
        /// <summary>
        /// Readonly, and MRUId has no setter, so the identifier cannot change after construction.
        /// </summary>
        private readonly int _id;
        /// <summary>
        /// Starts empty rather than null, so reading ImageString before any save returns an empty
        /// string.
        /// </summary>
        private string _imageString = "";
        public AutomountModel(int id)
        {
            _id = id;
        }
        public int MRUId { get { return _id; } }

        public double MainRotRoll
        {
            get { return _mainRotRoll; }
            set { _mainRotRoll = value; }
        }

        public double MainRotPitch
        {
            get { return _mainRotPitch; }
            set { _mainRotPitch = value; }
        }

        public double MainRotYaw
        {
            get { return _mainRotYaw; }
            set { _mainRotYaw = value; }
        }

        public double MountAngRoll
        {
            get { return _mountAngRoll; }
            set { _mountAngRoll = value; }
        }

        public double MountAngPitch
        {
            get { return _mountAngPitch; }
            set { _mountAngPitch = value; }
        }

        public double MountAngYaw
        {
            get { return _mountAngYaw; }
            set { _mountAngYaw = value; }
        }

        public void SaveMainRotation(double roll, double pitch, double yaw, string image)
        {
            _mainRotRoll = roll;
            _mainRotPitch = pitch;
            _mainRotYaw = yaw;
            _imageString = image;
        }

        /// <summary>
        /// Unlike SaveMainRotation, this leaves the image string untouched and changes only the
        /// three mount-angle fields.
        /// </summary>
        public void SaveMountAngles(double roll, double pitch, double yaw)
        {
            _mountAngRoll = roll;
            _mountAngPitch = pitch;
            _mountAngYaw = yaw;
        }

        public string ImageString
        {
            get { return _imageString; }
            set { _imageString = value; }
        }
    }
}
