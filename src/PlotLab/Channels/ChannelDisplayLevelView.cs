/*
 * Wraps the levels-view area of a multi-waterfall channel and owns one BasicLevelDisplayLabel
 * wrapper for its level label. The constructors and the LevelLabel setter build that label either
 * on the native label handle from TSLChannelDisplayLevelView.GetLevelLabel, when Get_Own_Handle()
 * is nonzero, or on handle 0 when there is no native object yet. VCL_PopulateFromStorage rebinds
 * the label once a native handle exists and hands it the previous wrapper. VCL_DestroyIntStorge
 * and Dispose act on the label before the base class. A constructor that throws partway disposes
 * the base object.
 */
using System.Drawing.Design;
using System.ComponentModel;

namespace Ixvotix.PlotLab
{
	[ToolboxItem(false)]
    [Description("Class for the TPLMultiWaterfall component levels view area.")]
    public class ChannelDisplayLevelView : AxisDisplayLevelView
    {
        /// <summary>
        /// Rebinding happens only for a nonzero handle. Otherwise the existing label wrapper is
        /// kept and only the base step runs.
        /// </summary>
        public override void VCL_PopulateFromStorage()
        {
            if( Get_Own_Handle() != 0 )
            {
                // The old wrapper is detached as a child first so the container does not hold both
                // labels. It is still passed below as the existing instance, in the same argument
                // position the copy constructors use for the object being copied.
                Remove_VCL_Child( __m_VCL_LevelLabel );
                __m_VCL_LevelLabel = new Ixvotix.PlotLab.BasicLevelDisplayLabel( this, Ixvotix.PlotLab.Native.TSLChannelDisplayLevelView.GetLevelLabel( Get_Own_Handle() ), __m_VCL_LevelLabel );
            }

            // The base step runs after the label is rebound, so the label already points at the
            // native handle when the base populates.
            base.VCL_PopulateFromStorage();
        }

        /// <summary>
        /// The label wrapper owned by this view. Every constructor sets it, except the copy
        /// constructors when they are given a null source; there it stays null.
        /// </summary>
        private Ixvotix.PlotLab.BasicLevelDisplayLabel __m_VCL_LevelLabel;
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(Ixvotix.Design.PlotLab.LocalPropertyEditor), typeof(UITypeEditor))]
        [Description("Label settings class for the Levels view.")]
        public Ixvotix.PlotLab.BasicLevelDisplayLabel LevelLabel
        {
            get { return __m_VCL_LevelLabel; }
            // The given object is not stored. A new wrapper is built on this view's own label
            // handle, or on 0 without a native object, and value is only passed in as the instance
            // to copy from.
            set
            {
                Remove_VCL_Child( __m_VCL_LevelLabel );
                if( Get_Own_Handle() != 0 )
                    __m_VCL_LevelLabel = new Ixvotix.PlotLab.BasicLevelDisplayLabel( this, Ixvotix.PlotLab.Native.TSLChannelDisplayLevelView.GetLevelLabel( Get_Own_Handle() ), value );
                else
                    __m_VCL_LevelLabel = new Ixvotix.PlotLab.BasicLevelDisplayLabel( this, 0, value );
            }
        }

        /// <summary>
        /// Releases the label's internal storage before the base class releases its own. The label
        /// reference is dereferenced without a check, so it must be non-null here.
        /// </summary>
        public override void VCL_DestroyIntStorge()
        {
            __m_VCL_LevelLabel.VCL_DestroyIntStorge();

            base.VCL_DestroyIntStorge();
        }

        /// <summary>
        /// Builds the view around an existing native handle. The label binds to the native label
        /// only when Get_Own_Handle() is nonzero.
        /// </summary>
        public ChannelDisplayLevelView( int handle )
            : base( handle )
        {
            // AInitComplete is set only just before each return. If anything before that throws,
            // the finally block sees false and disposes the base object, so a half-built view is
            // released.
            bool AInitComplete = false;
            try
            {
                if( Get_Own_Handle() != 0 )
                {
                    __m_VCL_LevelLabel = new Ixvotix.PlotLab.BasicLevelDisplayLabel( this, Ixvotix.PlotLab.Native.TSLChannelDisplayLevelView.GetLevelLabel( Get_Own_Handle() ) );
                    AInitComplete = true;
                    return;
                }

                __m_VCL_LevelLabel = new Ixvotix.PlotLab.BasicLevelDisplayLabel( this, 0 );
                AInitComplete = true;
                return;
            }
            finally
            {
                if( !AInitComplete )
                    base.Dispose( true );
            }
        }

        /// <summary>
        /// With a null other, this copy constructor returns at once and leaves the label unset.
        /// Otherwise it builds a fresh label from other.LevelLabel, bound to the native label when
        /// a handle exists.
        /// </summary>
        public ChannelDisplayLevelView( Vcl.IVclContainer container, int handle, Ixvotix.PlotLab.ChannelDisplayLevelView other )
            : base( container, handle, other )
        {
            bool AInitComplete = false;
            try
            {
                if( other == null )
                {
                    AInitComplete = true;
                    return;
                }

                if( Get_Own_Handle() != 0 )
                {
                    __m_VCL_LevelLabel = new Ixvotix.PlotLab.BasicLevelDisplayLabel( this, Ixvotix.PlotLab.Native.TSLChannelDisplayLevelView.GetLevelLabel( Get_Own_Handle() ), other.LevelLabel );
                    AInitComplete = true;
                    return;
                }

                __m_VCL_LevelLabel = new Ixvotix.PlotLab.BasicLevelDisplayLabel( this, 0, other.LevelLabel );
                AInitComplete = true;
                return;
            }
            finally
            {
                if( !AInitComplete )
                    base.Dispose( true );
            }
        }

        public ChannelDisplayLevelView( Vcl.IVclContainer container, int handle )
            : base( container, handle )
        {
            bool AInitComplete = false;
            try
            {
                if( Get_Own_Handle() != 0 )
                {
                    __m_VCL_LevelLabel = new Ixvotix.PlotLab.BasicLevelDisplayLabel( this, Ixvotix.PlotLab.Native.TSLChannelDisplayLevelView.GetLevelLabel( Get_Own_Handle() ) );
                    AInitComplete = true;
                    return;
                }

                __m_VCL_LevelLabel = new Ixvotix.PlotLab.BasicLevelDisplayLabel( this, 0 );
                AInitComplete = true;
                return;
            }
            finally
            {
                if( !AInitComplete )
                    base.Dispose( true );
            }
        }

        /// <summary>
        /// Takes the same steps as the handle-based copy constructor, except that the base is given
        /// a property name instead of a handle.
        /// </summary>
        public ChannelDisplayLevelView( Vcl.IVclContainer container, string property_name, Ixvotix.PlotLab.ChannelDisplayLevelView other )
            : base( container, property_name, other )
        {
            bool AInitComplete = false;
            try
            {
                if( other == null )
                {
                    AInitComplete = true;
                    return;
                }

                if( Get_Own_Handle() != 0 )
                {
                    __m_VCL_LevelLabel = new Ixvotix.PlotLab.BasicLevelDisplayLabel( this, Ixvotix.PlotLab.Native.TSLChannelDisplayLevelView.GetLevelLabel( Get_Own_Handle() ), other.LevelLabel );
                    AInitComplete = true;
                    return;
                }

                __m_VCL_LevelLabel = new Ixvotix.PlotLab.BasicLevelDisplayLabel( this, 0, other.LevelLabel );
                AInitComplete = true;
                return;
            }
            finally
            {
                if( !AInitComplete )
                    base.Dispose( true );
            }
        }

        public ChannelDisplayLevelView( Vcl.IVclContainer container, string property_name )
            : base( container, property_name )
        {
            bool AInitComplete = false;
            try
            {
                if( Get_Own_Handle() != 0 )
                {
                    __m_VCL_LevelLabel = new Ixvotix.PlotLab.BasicLevelDisplayLabel( this, Ixvotix.PlotLab.Native.TSLChannelDisplayLevelView.GetLevelLabel( Get_Own_Handle() ) );
                    AInitComplete = true;
                    return;
                }

                __m_VCL_LevelLabel = new Ixvotix.PlotLab.BasicLevelDisplayLabel( this, 0 );
                AInitComplete = true;
                return;
            }
            finally
            {
                if( !AInitComplete )
                    base.Dispose( true );
            }
        }

        /// <summary>
        /// No handle is involved here, so the label is built with only its owner.
        /// </summary>
        public ChannelDisplayLevelView( Vcl.IVclContainer container )
            : base( container )
        {
            bool AInitComplete = false;
            try
            {
                __m_VCL_LevelLabel = new Ixvotix.PlotLab.BasicLevelDisplayLabel( this );
                AInitComplete = true;
                return;
            }
            finally
            {
                if( !AInitComplete )
                    base.Dispose( true );
            }
        }

        public ChannelDisplayLevelView()
        {
            bool AInitComplete = false;
            try
            {
                __m_VCL_LevelLabel = new Ixvotix.PlotLab.BasicLevelDisplayLabel( this );
                AInitComplete = true;
                return;
            }
            finally
            {
                if( !AInitComplete )
                    base.Dispose( true );
            }
        }

        /// <summary>
        /// Returning when already disposed stops a second Dispose from disposing the label again.
        /// The null check covers views copy-constructed from a null source, whose label was never
        /// created.
        /// </summary>
        private void _Destroy()
        {
            if( m_IsDisposed )
                return;

            if( __m_VCL_LevelLabel != null )
                __m_VCL_LevelLabel.Dispose();
        }

        /// <summary>
        /// When disposing is true, the label is released first. base.Dispose(true) sits in finally,
        /// so the base still disposes if releasing the label throws. The false path skips the
        /// label.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                try
                {
                    _Destroy();
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
                base.Dispose( disposing );
        }


    }
}
