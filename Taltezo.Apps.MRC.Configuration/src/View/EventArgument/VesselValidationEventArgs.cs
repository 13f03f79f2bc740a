namespace Taltezo.Apps.MRC.Configuration.View.EventArgument
{
    using System;

    /// <summary>
    /// Vessel validation event arguments
    /// </summary>
    public class VesselValidationEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VesselValidationEventArgs"/> class.
        /// </summary>
        /// <param name="type">
        /// The type.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        public VesselValidationEventArgs(VesselValidationType type, float value)
        {
            // Only the type and the value are inputs. Valid defaults to false, so a handler must
            // set it to true to accept the value. ErrorMessage stays null and OriginalValue stays
            // 0 until a handler assigns them.
            this.ValidationType = type;
            this.Value = value;
        }

        /// <summary>
        /// Gets the type of validation to be performed.
        /// </summary>
        public VesselValidationType ValidationType { get; }

        /// <summary>
        /// Gets the value which might need validation.
        /// </summary>
        public float Value { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the value which needs validation has the correct format.
        /// </summary>
        public bool Valid { get; set; }

        /// <summary>
        /// Gets or sets to have cause of error to be returned from listeners of this event
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets returns the original value on an invalid validation
        /// </summary>
        public float OriginalValue { get; set; }
    }
}
