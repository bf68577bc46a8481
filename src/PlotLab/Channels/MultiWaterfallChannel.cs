/*
 * Wraps one channel of a multi-waterfall plot: an OpenWire sink pin for input, a Levels view, a
 * Data wrapper and a Color property. Color is kept in __VCL_TMP_Storage__ whenever that object
 * exists and goes to the native integer property "Color" otherwise. VCL_PopulateStorage snapshots
 * Color from the native side, and VCL_PopulateFromStorage writes it back once a handle exists.
 * Constructors create and register the input pin, then build Levels and Data, binding Data to the
 * native data handle when Get_Own_Handle() is nonzero. Dispose unregisters the pin and disposes
 * each child before the base.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Ixvotix.Design.PlotLab;

namespace Ixvotix.PlotLab
{
	[ToolboxItem(false)]
    [Description("Visual Multi Waterfall data channels class.")]
    public class MultiWaterfallChannel : OptionalDisplayCollectionItem
    {
        /// <summary>
        /// After the base update, every child wrapper is rebuilt. The pin is recreated and
        /// registered again, and Levels is replaced by a fresh view named "Levels" that is given
        /// nothing from the old one. Data is rebound to the native data handle, or to 0 when there
        /// is none.
        /// </summary>
        public override void VCLUpdate()
        {
            base.VCLUpdate();
            __m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
            OpenWire.Proxy.Pin.OWPinRegister( InputPin );
            // Each old child is removed before its replacement is assigned, so the container does
            // not hold both.
            Remove_VCL_Child( __m_VCL_Levels );
            __m_VCL_Levels = new Ixvotix.PlotLab.ChannelDisplayLevelView( this, "Levels" );
            Remove_VCL_Child( __m_VCL_Data );
            if( Get_Own_Handle() != 0 )
                __m_VCL_Data = new Ixvotix.PlotLab.MultiWaterfallChannelData( this, Ixvotix.PlotLab.Native.TPLMultiWaterfallChannel.GetVC_Data( Get_Own_Handle() ) );
            else
                __m_VCL_Data = new Ixvotix.PlotLab.MultiWaterfallChannelData( this, 0 );
        }

        /// <summary>
        /// Storage exists exactly while __VCL_TMP_Storage__ is non-null. The constructors in this
        /// file ask their container the same question to decide whether to create their own
        /// storage.
        /// </summary>
        public override bool Get_Has_Storage()
        {
            return __VCL_TMP_Storage__ != null;
        }

        /// <summary>
        /// Storage is created only if none exists, so an existing snapshot is never overwritten.
        /// With a handle, Color is read while the field is still null, so the getter reads the
        /// native property rather than the new empty storage; only then is LocalTmp published.
        /// Without a handle, the new storage stays unassigned.
        /// </summary>
        public override void VCL_PopulateStorage( bool InvalidateHandle )
        {
            if( __VCL_TMP_Storage__ == null )
            {
                __T_VCL_TMP_STORAGE__ LocalTmp = new __T_VCL_TMP_STORAGE__();
                if( Get_Own_Handle() != 0 )
                {
                    LocalTmp.Color.Set( Color );
                }

                __VCL_TMP_Storage__ = LocalTmp;
            }
            base.VCL_PopulateStorage( InvalidateHandle );
        }

        /// <summary>
        /// Reverses VCL_PopulateStorage once a native object exists: Data is rebound to the native
        /// data handle, then any stored Color is pushed to the native side.
        /// </summary>
        public override void VCL_PopulateFromStorage()
        {
            if( Get_Own_Handle() != 0 )
            {
                Remove_VCL_Child( __m_VCL_Data );
                __m_VCL_Data = new Ixvotix.PlotLab.MultiWaterfallChannelData( this, Ixvotix.PlotLab.Native.TPLMultiWaterfallChannel.GetVC_Data( Get_Own_Handle() ), __m_VCL_Data );
                if( __VCL_TMP_Storage__ != null )
                {
                    __T_VCL_TMP_STORAGE__ LocalTmp = __VCL_TMP_Storage__;
                    // The field is cleared before Color is assigned. If it were not, the setter
                    // would see storage and write the value straight back into it. Example: Red
                    // set before the handle existed sits in LocalTmp. With the field null and a
                    // nonzero handle, the setter converts Red with GetVCLColor and sets it as
                    // "Color".
                    __VCL_TMP_Storage__ = null;
                    // Only an assigned entry is written, so an unset one leaves the native value
                    // unchanged.
                    if( LocalTmp.Color.IsAssigned() )
                    {
                        Color = LocalTmp.Color.Get();
                    }
                }
            }
            // Without a handle this is the only step, and any storage is kept for a later call.
            base.VCL_PopulateFromStorage();
        }

        /// <summary>
        /// The setter and VCLUpdate replace this pin rather than change it, and each new pin is
        /// registered again with OWPinRegister.
        /// </summary>
        private OpenWire.Proxy.SinkPin __m_VCL_InputPin;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("OpenWire")]
        [Description("The input pin of the channel.")]
        [Browsable(true)]
        public OpenWire.Proxy.SinkPin InputPin
        {
            get { return __m_VCL_InputPin; }
            set
            {
                // value is passed as the source for a new pin that this channel owns under the
                // name "InputPin". The new pin is then registered.
                __m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", value );
                OpenWire.Proxy.Pin.OWPinRegister( InputPin );
            }
        }

        /// <summary>
        /// Holds Color while it cannot or should not go to the native side. When it is null, reads
        /// and writes use the native property.
        /// </summary>
        private __T_VCL_TMP_STORAGE__ __VCL_TMP_Storage__;
        private Ixvotix.PlotLab.ChannelDisplayLevelView __m_VCL_Levels;
        [Browsable(true)]
        [Editor(typeof(Ixvotix.Design.PlotLab.LocalPropertyEditor), typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Access to the Levels axis of the channel.")]
        public Ixvotix.PlotLab.ChannelDisplayLevelView Levels
        {
            get { return __m_VCL_Levels; }
            // The old view is detached, then a new view named "Levels" is built with value as the
            // instance to copy from. The given object itself is not stored.
            set
            {
                Remove_VCL_Child( __m_VCL_Levels );
                __m_VCL_Levels = new Ixvotix.PlotLab.ChannelDisplayLevelView( this, "Levels", value );
            }
        }

        /// <summary>
        /// This property is read-only. Only the constructors, VCLUpdate and VCL_PopulateFromStorage
        /// replace it.
        /// </summary>
        private Ixvotix.PlotLab.MultiWaterfallChannelData __m_VCL_Data;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Description("Allows setting the channel data.")]
        public Ixvotix.PlotLab.MultiWaterfallChannelData Data
        {
            get { return __m_VCL_Data; }
        }

        /// <summary>
        /// Holds one VclTmpStorage per stored property, and only Color is stored.
        /// </summary>
        private class __T_VCL_TMP_STORAGE__
        {
            public Vcl.VclTmpStorage<System.Drawing.Color> Color;
        }

        [DefaultValue( KnownColor.Black )]
        [Description("Specifies the color of the channel.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Editor(typeof(Ixvotix.Design.PlotLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public System.Drawing.Color Color
        {
            // Storage wins even when a handle exists. Next comes the native value, converted with
            // GetFromColorVCL. With neither, the getter returns opaque black, matching the
            // DefaultValue attribute, because FromArgb with three arguments sets alpha to 255.
            get
            {
                if( __VCL_TMP_Storage__ != null )
                    return __VCL_TMP_Storage__.Color.Get();
                else if( Get_Own_Handle() != 0 )
                {
                    int nativeResult = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Color" );
                    return Vcl.Native.Access.GetFromColorVCL( nativeResult );
                }
                else
                {
                    return Color.FromArgb( 0, 0, 0 );
                }
            }
            set
            {
                // Without a handle, storage is created on demand, so a value set before a native
                // object exists is kept until VCL_PopulateFromStorage. With a handle and no
                // storage, the value is converted by GetVCLColor and written as the integer
                // property.
                if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                if( __VCL_TMP_Storage__ != null )
                    __VCL_TMP_Storage__.Color.Set( value );
                else
                {
                    int LocalValue = Vcl.Native.Access.GetVCLColor( value );
                    Vcl.Native.Access.VCL_SetIntegerProperty( Get_VCL_Handle(), "Color", LocalValue );
                }
            }
        }

        /// <summary>
        /// The pin is registered before the base registration. In _VCL_UnRegisterPins it is deleted
        /// before the base step.
        /// </summary>
        public override void _VCL_RegisterPins()
        {
            OpenWire.Proxy.Pin.OWPinRegister( InputPin );
            base._VCL_RegisterPins();
        }

        public override void _VCL_UnRegisterPins()
        {
            OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
            base._VCL_UnRegisterPins();
        }

        /// <summary>
        /// Drops the Color snapshot without writing it anywhere, then lets Levels and Data drop
        /// theirs. Both children are dereferenced unchecked, so they must exist here.
        /// </summary>
        public override void VCL_DestroyIntStorge()
        {
            __VCL_TMP_Storage__ = null;
            __m_VCL_Levels.VCL_DestroyIntStorge();
            __m_VCL_Data.VCL_DestroyIntStorge();

            base.VCL_DestroyIntStorge();
        }

        /// <summary>
        /// Wraps an existing native item handle and never creates storage. Data binds to the native
        /// data handle when Get_Own_Handle() is nonzero.
        /// </summary>
        public MultiWaterfallChannel( int handle )
            : base( handle )
        {
            // AInitComplete is set just before each return. If an exception leaves it false, the
            // finally block disposes the base object.
            bool AInitComplete = false;
            try
            {
                __m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
                OpenWire.Proxy.Pin.OWPinRegister( InputPin );
                __m_VCL_Levels = new Ixvotix.PlotLab.ChannelDisplayLevelView( this, "Levels" );
                if( Get_Own_Handle() != 0 )
                {
                    __m_VCL_Data = new Ixvotix.PlotLab.MultiWaterfallChannelData( this, Ixvotix.PlotLab.Native.TPLMultiWaterfallChannel.GetVC_Data( Get_Own_Handle() ) );
                    AInitComplete = true;
                    return;
                }

                __m_VCL_Data = new Ixvotix.PlotLab.MultiWaterfallChannelData( this, 0 );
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
        /// Storage is created first when the container has it, so the Color copied below lands in
        /// this channel's storage. A null other stops before the pin and children exist, so
        /// InputPin, Levels and Data stay null.
        /// </summary>
        public MultiWaterfallChannel( Vcl.IVclContainer container, int handle, Ixvotix.PlotLab.MultiWaterfallChannel other )
            : base( container, handle, other )
        {
            bool AInitComplete = false;
            try
            {
                if( container.Get_Has_Storage() )
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                if( other == null )
                {
                    AInitComplete = true;
                    return;
                }

                __m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", other.InputPin );
                OpenWire.Proxy.Pin.OWPinRegister( InputPin );
                __m_VCL_Levels = new Ixvotix.PlotLab.ChannelDisplayLevelView( this, "Levels", other.Levels );
                if( Get_Own_Handle() != 0 )
                    __m_VCL_Data = new Ixvotix.PlotLab.MultiWaterfallChannelData( this, Ixvotix.PlotLab.Native.TPLMultiWaterfallChannel.GetVC_Data( Get_Own_Handle() ), other.Data );
                else
                    __m_VCL_Data = new Ixvotix.PlotLab.MultiWaterfallChannelData( this, 0, other.Data );

                // When the source has storage, Color is copied only if that entry is assigned. The
                // native read further down is not tried in that case.
                if( other.__VCL_TMP_Storage__ != null )
                {
                    if( other.__VCL_TMP_Storage__.Color.IsAssigned() )
                    {
                        Color = other.__VCL_TMP_Storage__.Color.Get();
                    }
                    AInitComplete = true;
                    return;
                }

                // A source with neither storage nor a handle has no Color to give, so this channel
                // keeps its default.
                if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
                {
                    AInitComplete = true;
                    return;
                }

                // Otherwise the source's getter reads its native property. This channel's setter
                // then puts the value into its own storage or its native property.
                Color = other.Color;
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
        /// Takes the same steps as the handle-only constructor, but first creates storage when the
        /// container has it.
        /// </summary>
        public MultiWaterfallChannel( Vcl.IVclContainer container, int handle )
            : base( container, handle )
        {
            bool AInitComplete = false;
            try
            {
                if( container.Get_Has_Storage() )
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                __m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
                OpenWire.Proxy.Pin.OWPinRegister( InputPin );
                __m_VCL_Levels = new Ixvotix.PlotLab.ChannelDisplayLevelView( this, "Levels" );
                if( Get_Own_Handle() != 0 )
                {
                    __m_VCL_Data = new Ixvotix.PlotLab.MultiWaterfallChannelData( this, Ixvotix.PlotLab.Native.TPLMultiWaterfallChannel.GetVC_Data( Get_Own_Handle() ) );
                    AInitComplete = true;
                    return;
                }

                __m_VCL_Data = new Ixvotix.PlotLab.MultiWaterfallChannelData( this, 0 );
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
        public MultiWaterfallChannel( Vcl.IVclContainer container, string property_name, Ixvotix.PlotLab.MultiWaterfallChannel other )
            : base( container, property_name, other )
        {
            bool AInitComplete = false;
            try
            {
                if( container.Get_Has_Storage() )
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                if( other == null )
                {
                    AInitComplete = true;
                    return;
                }

                __m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin", other.InputPin );
                OpenWire.Proxy.Pin.OWPinRegister( InputPin );
                __m_VCL_Levels = new Ixvotix.PlotLab.ChannelDisplayLevelView( this, "Levels", other.Levels );
                if( Get_Own_Handle() != 0 )
                    __m_VCL_Data = new Ixvotix.PlotLab.MultiWaterfallChannelData( this, Ixvotix.PlotLab.Native.TPLMultiWaterfallChannel.GetVC_Data( Get_Own_Handle() ), other.Data );
                else
                    __m_VCL_Data = new Ixvotix.PlotLab.MultiWaterfallChannelData( this, 0, other.Data );

                if( other.__VCL_TMP_Storage__ != null )
                {
                    if( other.__VCL_TMP_Storage__.Color.IsAssigned() )
                    {
                        Color = other.__VCL_TMP_Storage__.Color.Get();
                    }
                    AInitComplete = true;
                    return;
                }

                if( !other.Get_Has_Storage() && ( other.Get_Own_Handle() == 0 ) )
                {
                    AInitComplete = true;
                    return;
                }

                Color = other.Color;
                AInitComplete = true;
                return;
            }
            finally
            {
                if( !AInitComplete )
                    base.Dispose( true );
            }
        }

        public MultiWaterfallChannel( Vcl.IVclContainer container, string property_name )
            : base( container, property_name )
        {
            bool AInitComplete = false;
            try
            {
                if( container.Get_Has_Storage() )
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                __m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
                OpenWire.Proxy.Pin.OWPinRegister( InputPin );
                __m_VCL_Levels = new Ixvotix.PlotLab.ChannelDisplayLevelView( this, "Levels" );
                if( Get_Own_Handle() != 0 )
                {
                    __m_VCL_Data = new Ixvotix.PlotLab.MultiWaterfallChannelData( this, Ixvotix.PlotLab.Native.TPLMultiWaterfallChannel.GetVC_Data( Get_Own_Handle() ) );
                    AInitComplete = true;
                    return;
                }

                __m_VCL_Data = new Ixvotix.PlotLab.MultiWaterfallChannelData( this, 0 );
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
        /// No handle is given, so Data is built with only its owner.
        /// </summary>
        public MultiWaterfallChannel( Vcl.IVclContainer container )
            : base( container )
        {
            bool AInitComplete = false;
            try
            {
                if( container.Get_Has_Storage() )
                    __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                __m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
                OpenWire.Proxy.Pin.OWPinRegister( InputPin );
                __m_VCL_Levels = new Ixvotix.PlotLab.ChannelDisplayLevelView( this, "Levels" );
                __m_VCL_Data = new Ixvotix.PlotLab.MultiWaterfallChannelData( this );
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
        /// This form always starts with storage, since there is no native object for Color to go
        /// to.
        /// </summary>
        public MultiWaterfallChannel()
        {
            bool AInitComplete = false;
            try
            {
                __VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

                __m_VCL_InputPin = new OpenWire.Proxy.SinkPin( this, "InputPin" );
                OpenWire.Proxy.Pin.OWPinRegister( InputPin );
                __m_VCL_Levels = new Ixvotix.PlotLab.ChannelDisplayLevelView( this, "Levels" );
                __m_VCL_Data = new Ixvotix.PlotLab.MultiWaterfallChannelData( this );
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
        /// Returning when already disposed stops the children being disposed twice. The pin is
        /// unregistered before it is disposed. Each child is disposed only if it was created, which
        /// covers channels copy-constructed from a null source.
        /// </summary>
        private void _Destroy()
        {
            if( m_IsDisposed )
                return;

            OpenWire.Proxy.Pin.OWPinDeleted( InputPin );
            if( __m_VCL_InputPin != null )
                __m_VCL_InputPin.Dispose();

            if( __m_VCL_Levels != null )
                __m_VCL_Levels.Dispose();

            if( __m_VCL_Data != null )
                __m_VCL_Data.Dispose();
        }

        /// <summary>
        /// base.Dispose(true) runs in finally, so the base is released even if disposing a child
        /// throws. The false path skips the children.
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
