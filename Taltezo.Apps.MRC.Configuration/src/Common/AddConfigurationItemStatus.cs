/*
 * Tracks a new configuration item through the addition stages and builds up its placement point
 * from clicks that each supply only some axes. UpdateLocation merges the non-NaN axes of each
 * click into StoredLocation. LocationStored reports whether the axis a click supplies is already
 * filled. AddLocking pins the cursor to the stored X. NextStage advances the stage and raises
 * StageChanged. ToEventArgs finally moves the item onto StoredLocation and wraps it for the event.
 */
using System;
using Taltezo.Apps.MRC.Configuration.View.EventArgument;
using Taltezo.Infrastructure.Geometry;
using Taltezo.UI.WinForms.Drawing.Vessel;

namespace Taltezo.Apps.MRC.Configuration.Common
{
    public class AddConfigurationItemStatus<T> where T : IConfigurationScreenObject
    {
        private readonly T _item;

        public AddConfigurationItemStatus(T item)
        {
            _item = item;
            Stage = AddEquipmentStage.StartAddition;
            StoredLocation = PointF3D.Empty;
        }

        public AddEquipmentStage Stage { get; private set; }

        public PointF3D StoredLocation { get; private set; }

        /// <summary>
        /// Tests Y first and Z only when Y is NaN. For example, new (5, 2, NaN) with stored Y NaN
        /// gives false, while new (5, NaN, 7) with stored Z 4 gives true. A point with both Y and Z
        /// NaN always gives false.
        /// </summary>
        public bool LocationStored(PointF3D newLocation)
        {
            if(!float.IsNaN(newLocation.Y))
            {
                if(!float.IsNaN(StoredLocation.Y))
                {
                    return true;
                }
            }
            else if(!float.IsNaN(newLocation.Z))
            {
                if(!float.IsNaN(StoredLocation.Z))
                {
                    return true;
                }
            }

            return false;
        }

        public PointF3D AddLocking(PointF3D point)
        {
            // Once the first click has stored X, the cursor keeps that X in both views.
            return new PointF3D(float.IsNaN(StoredLocation.X) ? point.X : StoredLocation.X, point.Y, point.Z);
        }

        public void UpdateLocation(PointF3D newLocation)
        {
            // An axis the new location leaves NaN keeps its stored value, so a top-view click
            // (X, Y) and a side-view click (X, Z) combine into one location.
            StoredLocation = new PointF3D(float.IsNaN(newLocation.X) ? StoredLocation.X : newLocation.X,
                                          float.IsNaN(newLocation.Y) ? StoredLocation.Y : newLocation.Y,
                                          float.IsNaN(newLocation.Z) ? StoredLocation.Z : newLocation.Z);
        }

        /// <summary>
        /// Moves to the next declared value of AddEquipmentStage by adding one to the enum, then
        /// notifies subscribers.
        /// </summary>
        public void NextStage()
        {
            Stage = Stage + 1;
            OnStageChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Moves the held item before wrapping it, so each call changes the item itself. It ends
        /// exactly at StoredLocation whatever its location was before.
        /// </summary>
        public ConfigurationItemEventArgs<T> ToEventArgs()
        {
            var moveVector = StoredLocation - _item.Location;
            _item.PerformMove(moveVector);
            return new ConfigurationItemEventArgs<T>(_item);
        }

        public event EventHandler StageChanged;

        protected void OnStageChanged(EventArgs e)
        {
            // Copying the delegate to a local first means a subscriber removed between the check
            // and the call cannot leave a null to invoke.
            var handler = StageChanged;
            if (handler != null) handler(this, e);
        }
    }
}
