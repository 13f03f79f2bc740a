namespace Taltezo.Infrastructure.Geometry
{
    using System;

    ///<summary>
    ///		Represents the default implementation of <c>IReferencePoint</c>.
    ///</summary>
    public class ReferencePoint : IReferencePoint
    {
        ///<summary>
        ///		Represents a name of the reference point.
        ///</summary>
        protected string RefptName;
        ///<summary>
        ///		Represents a location of the reference point.
        ///</summary>
        protected PointF3D RefptLocation;
        ///<summary>
        ///		Represents a orientation of the reference point.
        ///</summary>
        protected RefPointOrientation RefptOrientation;

        /// <summary>
        /// Initializes a new instance of <see cref="ReferencePoint"/>.
        /// </summary>
        public ReferencePoint()
            :
            this(PointF3D.Default, string.Empty, RefPointOrientation.Default)
        { }

        /// <summary>
        /// Initializes a new instance of <see cref="ReferencePoint"/> on the base
        /// of another instance.
        /// </summary>
        /// <param name="source">
        /// The reference point whose location, name and orientation are copied.
        /// </param>
        public ReferencePoint(IReferencePoint source)
            :
            this( source.Location, source.Name, source.Orientation ) {}

        /// <summary>
        /// Initializes a new instance of <see cref="ReferencePoint"/>.
        /// </summary>
        /// <param name="location">
        /// The location of the reference point relative to target coordinate system.
        /// </param>
        /// <param name="name">
        /// A name of the reference point.
        /// </param>
        /// <param name="orientation">
        /// Orientation of the point relative to coordinate system. See <c>RefPointOrientation</c>
        /// for details.
        /// </param>
        public ReferencePoint(PointF3D location, string name, RefPointOrientation orientation)
        {
            // The values are stored as given, and the constructor raises no change events, because
            // nothing can be subscribed yet.
            RefptName = name;
            RefptLocation = location;
            RefptOrientation = orientation;
        }


        #region IReferencePoint Members

        #region Events

        ///<summary>
        ///		Occurs when <c>Name</c> is changed.
        ///</summary>
        public event EventHandler NameChanged;

        ///<summary>
        ///		Occurs when <c>Location</c> is changed.
        ///</summary>
        public event EventHandler LocationChanged;

        ///<summary>
        ///		Occurs when <c>Orientation</c> is changed.
        ///</summary>
        public event EventHandler OrientationChanged;

        #endregion Events


        #region Properties

        #region Public

        ///<summary>
        ///		Gets or sets a name of the reference point.
        ///</summary>
        public virtual string Name
        {
            get { return RefptName; }

            set 
            {
                // Ordinal comparison means names that differ only in case count as a change and
                // raise NameChanged. Null to null counts as no change.
                if ( string.Equals( RefptName, value, StringComparison.Ordinal ) )
                {
                    // No need to raise event.
                    // We not supposed to process same value.
                    return;
                }

                // The field is assigned before the event is raised, so handlers that read Name see
                // the new value.
                RefptName = value; 
                OnNameChanged( EventArgs.Empty );   // Raise NameChanged event.
            }
        }

        ///<summary>
        ///		Gets or sets a location of the reference point.
        ///</summary>
        public virtual PointF3D Location
        {
            get { return RefptLocation; }

            set 
            {
                // The check uses the PointF3D equality operator. Assigning an equal location
                // raises no event.
                if ( RefptLocation == value )
                {
                    // No need to raise event.
                    // We not supposed to process same value.
                    return;
                }

                // The field is assigned before raising, so LocationChanged handlers read the new
                // location.
                RefptLocation = value; 
                OnLocationChanged( EventArgs.Empty );   // Raise LocationChanged event.
            }
        }

        ///<summary>
        ///		Gets or sets a orientation of the reference point. 
        ///</summary>
        public virtual RefPointOrientation Orientation
        {
            get { return RefptOrientation; }

            set 
            {
                // Assigning an orientation equal to the current one raises no event.
                if ( RefptOrientation.Equals( value ) )
                {
                    // No need to raise event.
                    // We not supposed to process same value.
                    return;
                }

                // The field is assigned before raising, so OrientationChanged handlers read the
                // new orientation.
                RefptOrientation = value; 
                OnOrientationChanged( EventArgs.Empty );    // Raise OrientationChanged event.
            }
        }

        #endregion Public

        #endregion Properties

        #endregion IReferencePoint Members


        #region Other members

        #region Protected

        #region Methods

        /// <summary>
        /// Handlers run synchronously inside the Name setter, before the setter returns.
        /// </summary>
        private void OnNameChanged( EventArgs e )
        {
            // Raise NameChanged event.
            if ( NameChanged != null )
                NameChanged( this, e );
        }

        private void OnLocationChanged( EventArgs e )
        {
            // Raise LocationChanged event.
            if ( LocationChanged != null )
                LocationChanged( this, e );
        }

        private void OnOrientationChanged( EventArgs e )
        {
            // Raise OrientationChanged event.
            if ( OrientationChanged != null )
                OrientationChanged( this, e );
        }

        #endregion Methods

        #endregion Protected

        #region Public

        #region Methods

        /// <summary>
        /// Only ReferencePoint instances, subclasses included, can be equal. Any other
        /// IReferencePoint implementation compares unequal even with identical values.
        /// </summary>
        public override bool Equals( object obj )
        {
            ReferencePoint right = obj as ReferencePoint;
            if ( right == null )
            {
                return false;
            }

            if ( Location != right.Location )
            {
                return false;
            }
            // Ordinal, matching the Name setter, so equality and change detection treat case the
            // same way.
            if ( !string.Equals( Name, right.Name, StringComparison.Ordinal ) )
            {
                return false;
            }
            return Orientation.Equals( right.Orientation );
        }

        /// <summary>
        /// The hash combines the same three members that Equals compares, so equal points hash
        /// alike. The members are settable, so changing one changes the hash of a point already
        /// held as a dictionary key or set member.
        /// </summary>
        public override int GetHashCode()
        {
            return Location.GetHashCode() ^ ( Name == null ? 0 : Name.GetHashCode() ) ^ Orientation.GetHashCode();
        }
        
        public override string ToString()
        {
            return "Reference point " + Name;
        }

        #endregion Methods

        #endregion Public

        #endregion Other members
    }
}
