using System;

using Taltezo.Infrastructure.Calculations;

using Rectangle = System.Drawing.Rectangle;
using RectangleF = System.Drawing.RectangleF;

namespace Taltezo.Infrastructure.Geometry
{
    ///<summary>
    ///		Represents a pair of regions in two different planes of coordinate systems (XY and XZ - those are
    ///		most common planes that most libraries deal with).
    ///		Provides mechanisms to perform operations on regions such as Translations (Shifts), Rotations on arbitrary angles around 
    ///		arbitrary points, etc.
    ///
    ///		In addition, this structure provides facilities to redefine its area.
    ///</summary>
    /// <example>
    /// This example provides explanation on how to move owner's contour object.
    /// <code>
    /// // Move all exising contours for pixel amount taken from current mouse location
    /// foreach ( KeyValuePair<object, Region3D> kvp in contours )
    /// {
    /// 	// Locate owner object
    /// 	IOwned owned = (IOwned)kvp.Key;
    /// 		
    /// 	// Compute shift offset
    /// 	PointF3D delta = new PointF3D( owned.Location.X + left, owned.Location.Y, owned.Location.Z + top );
    /// 		
    /// 	// Translate (shift) region by computed delta.
    /// 	kvp.Value.Translate( delta );
    /// }
    /// </code>
    /// </example>
    public class Region3D : IDisposable
    {
        /// <summary>
        /// Set once Dispose(bool) has run, so the regions are disposed at most once.
        /// </summary>
        private bool _disposed;
        
        /// <summary>
        /// This is the top view in the XY plane. XYPlane exposes this same object rather than a
        /// copy, and it is disposed together with this instance.
        /// </summary>
        private System.Drawing.Region _topRegion;

        private System.Drawing.Region _sideRegion;


        #region construction/destruction

        ///<summary>
        ///		Initializes a new instance of <c>Region3D</c> structure.
        ///</summary>
        public Region3D()
        {
            // A GDI+ Region created without arguments is infinite, so it must be emptied before it
            // can stand for "no area".
            _topRegion = new System.Drawing.Region();
            _topRegion.MakeEmpty();
            _sideRegion = new System.Drawing.Region();
            _sideRegion.MakeEmpty();
        }

        ///<summary>
        ///		Initializes a new instance of <c>Region3D</c> structure using provided arguments.
        ///</summary>
        /// <param name="box">
        /// A <see cref="BoxF"/> object whose XY plane defines the area associated
        /// with the top view and whose XZ plane defines the area associated
        /// with the side view of geometry.
        /// </param>
        public Region3D( BoxF box )
        {
            // The box's XY plane becomes the top view and its XZ plane the side view.
            _topRegion = new System.Drawing.Region( box.XYPlane );
            _sideRegion = new System.Drawing.Region( box.XZPlane );
        }

        public Region3D( PointF3D location, SizeF3D size )
        {
            // Each rectangle uses the plane's first axis as its X and the second as its Y. In the
            // side view, Z maps to the rectangle's Y.
            _topRegion = new System.Drawing.Region( new RectangleF( location.XYPlane, size.XYPlane ) );
            _sideRegion = new System.Drawing.Region( new RectangleF( location.XZPlane, size.XZPlane ) );
        }

        /// <summary>
        /// This passes false so that the finalizer leaves the regions alone. They are objects with
        /// their own finalization and may already have been finalized.
        /// </summary>
        ~Region3D()
        {
            // Do the dirty job!
            Dispose( false );
        }

        #endregion construction/destruction


        #region properties

        ///<summary>
        ///		Gets an instance of <c>Region3D</c> structure with empty <see cref="Region"/> objects as values.
        ///</summary>
        public static Region3D Empty
        {
            // Each call returns a new instance with its own native regions, which the caller must
            // dispose.
            get { return new Region3D(); }
        }

        ///<summary>
        ///		Gets a <see cref="Region"/> object that defines area associated with XZ plane
        ///		of the underlying geometry.
        ///</summary>
        public System.Drawing.Region XZPlane
        {
            // This returns the owned region itself, so changes made through it change this
            // instance.
            get { return _sideRegion; }
        }

        ///<summary>
        ///		Gets a <see cref="Region"/> object that defines coverage area of the underlying geometric object
        ///		in the XY plane of coordinate system.
        ///</summary>
        public System.Drawing.Region XYPlane
        {
            get { return _topRegion; }
        }

        #endregion properties


        #region Other members

        #region Public

        /// <summary>
        /// Translates regions associated with the different planes (XY and XZ) for the specified
        /// amount of units.
        /// </summary>
        /// <param name="delta">
        /// Object of <see cref="PointF3D"/> type that defines x, y and z delta translation
        /// parameters for both planes.
        /// </param>
        /// <remarks>
        /// Please note! Translations are being made in different coordinate systems, and thus parameters may
        /// translate the region different ways:
        /// 
        /// XY Region translation changes position of both X and Y coordinates.
        /// 
        /// XZ Region translation changes position of both X and Z coordinates.
        /// </remarks>
        public void Translate( PointF3D delta )
        {
            // XZ plane X and Y coordinates are X and Z coordinates respectively, so we are safe to provide these arguments.
            _sideRegion.Translate( delta.X, delta.Z );

            // XY plane X and Y coordinates are X and Y coordinates respectively, so we are safe to provide these arguments.
            _topRegion.Translate( delta.X, delta.Y );
        }

        /// <summary>
        /// Angles are taken in radians and pass through RadToDeg because Matrix.Rotate expects
        /// degrees, so π/2 becomes 90. The rotation is about the origin of each plane.
        /// </summary>
        public void Rotate( float xzPlaneAngle, float xyPlaneAngle )
        {
            System.Drawing.Drawing2D.Matrix xyMatrix = new System.Drawing.Drawing2D.Matrix();
            System.Drawing.Drawing2D.Matrix xzMatrix = new System.Drawing.Drawing2D.Matrix();

            xyMatrix.Rotate( Convert.ToSingle( StxMath.RadToDeg( xyPlaneAngle ) ) );
            xzMatrix.Rotate( Convert.ToSingle( StxMath.RadToDeg( xzPlaneAngle ) ) );

            // The XZ matrix goes first, matching the parameter order of Transform rather than the
            // order the matrices were built.
            this.Transform( xzMatrix, xyMatrix );

            xyMatrix.Dispose();
            xzMatrix.Dispose();
        }
        
        /// <summary>
        /// The pivot is projected onto each plane. Its X and Y are used for the top view, and its X
        /// and Z for the side view.
        /// </summary>
        public void RotateAt( float xzPlaneAngle, float xyPlaneAngle, PointF3D point )
        {
            System.Drawing.Drawing2D.Matrix xyMatrix = new System.Drawing.Drawing2D.Matrix();
            System.Drawing.Drawing2D.Matrix xzMatrix = new System.Drawing.Drawing2D.Matrix();

            xyMatrix.RotateAt( Convert.ToSingle( StxMath.RadToDeg( xyPlaneAngle ) ), point.XYPlane );
            xzMatrix.RotateAt( Convert.ToSingle( StxMath.RadToDeg( xzPlaneAngle ) ), point.XZPlane );

            this.Transform( xzMatrix, xyMatrix );

            xyMatrix.Dispose();
            xzMatrix.Dispose();
        }


        ///<summary>
        ///		Transforms the regions of both planes by the specified matrices.
        ///</summary>
        ///<param name="xzTransform">
        ///		<see cref="Matrix"/> object that represents a geometric transformation to apply to the XZ plane region.
        ///</param>
        ///<param name="xyTransform">
        ///		<see cref="Matrix"/> object that represents a geometric transformation to apply to the XY plane region.
        ///</param>
        public void Transform( System.Drawing.Drawing2D.Matrix xzTransform, System.Drawing.Drawing2D.Matrix xyTransform )
        {
            // A null matrix leaves that plane unchanged, so one view can be transformed without
            // touching the other.
            if ( xzTransform != null )
                _sideRegion.Transform( xzTransform );

            if ( xyTransform != null )
                _topRegion.Transform( xyTransform );
        }

        ///<summary>
        ///		Transforms the region of the XZ plane by the specified matrix and leaves the XY plane unchanged.
        ///</summary>
        public void Transform( System.Drawing.Drawing2D.Matrix xzTransform )
        {
            this.Transform( xzTransform, null );
        }

       
        /// <summary>
        /// Redefines regions associated with corresponding coordinate system planes.
        /// </summary>
        /// <param name="newLocation">
        /// New location of the underlying 3D geometry.
        /// Defined by <see cref="PointF3D"/> object.
        /// </param>
        /// <param name="newSize">
        /// New size of the geometry.
        /// Defined by <see cref="SizeF3D"/> object.
        /// </param>
        public void Redefine( PointF3D newLocation, SizeF3D newSize )
        {
            // clear regions
            _sideRegion.MakeEmpty();
            // Both regions must be emptied first. Complement keeps the part of the rectangle
            // outside the current region, so without clearing, the old area would be cut out of
            // the new one.
            _topRegion.MakeEmpty();

            // add new regions
            _sideRegion.Complement( new RectangleF( newLocation.XZPlane, newSize.XZPlane ) );
            // The complement of an empty region against a rectangle is the whole rectangle, so
            // each region ends up as exactly the new rectangle.
            _topRegion.Complement( new RectangleF( newLocation.XYPlane, newSize.XYPlane ) );
        }

        #region IDisposable interface implementation


        ///<summary>
        ///		Releases all resource used by this Region3D.
        ///</summary>
        /// <remarks>
        /// Calling Dispose allows the resources used by this Region3D to be
        /// reallocated for other purposes.  For more information about
        /// Disposing, see Implementing a Dispose Method.
        /// 
        /// Note: Implements IDisposable interface.
        /// </remarks>
        public void Dispose()
        {
            // Dispose of the resources (if any) associated with this Region3D.
            Dispose( true );

            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize( this );
        }
        #endregion IDisposable interface implementation

        #endregion Public


        #region Private

        #region Methods

        /// <summary>
        /// The disposing flag is true when called from Dispose() and false when called from the
        /// finalizer. The regions are released only when it is true.
        /// </summary>
        private void Dispose( bool disposing )
        {

            // Check to see if Dispose has already been called.
            if ( !_disposed )
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged owned.
                if ( disposing )
                {
                    // Dispose of covered managed objects.

                    // call Dispose on these regions, since they are native GDI objects, to destroy them properly
                    _sideRegion.Dispose();
                    // The flag is set after this block, so a second call to Dispose does nothing.
                    _topRegion.Dispose();
                }

                // End of region Dispose area

                // Note disposing has been done.
                _disposed = true;

            }   // End of area that executes if we haven't been disposed yet

        }

        #endregion Methods

        #endregion Private

        #endregion Other members
    }   // End of class Region3D
}
