//---------------------------------------------------------------------------

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Vcl;
using Ixvotix.PlotLab.Native;
using Ixvotix.PlotLab;

//---------------------------------------------------------------------------

namespace Ixvotix.PlotLab
{
/// <summary>
/// Toolbox control deriving from BasicWaterfall. It owns an input pin list, channels, channel
/// button settings and a data view, and opens its native object as "TPLMultiWaterfall" when it
/// receives Opened=false.
/// </summary>
[Designer(typeof(Ixvotix.Design.PlotLab.LocalControlDesigner))]
[TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
[ToolboxItem( true )]
[Description( "Visible multi-channel waterfall for representing Real(double) data." )]
[ToolboxBitmap(typeof( MultiWaterfall ))]
public class MultiWaterfall : BasicWaterfall
{
	/// <summary>
	/// The pin list is registered with OpenWire when created and unregistered in _Destroy and
	/// _VCL_UnRegisterPins.
	/// </summary>
	private OpenWire.Proxy.PinList m_VCL_InputPins;
	private MultiWaterfallChannels m_VCL_Channels;
	private ViewButtonSettings m_VCL_ChannelButtons;
	/// <summary>
	/// Built from the native data view handle, or from 0 while there is no own handle;
	/// VCL_PopulateFromStorage rebuilds it.
	/// </summary>
	private MultiWaterfallDataView m_VCL_DataView;

	protected override int GetIntColorType()
	{
		return 1;
	}

	/// <summary>
	/// With an own handle, the data view is recreated from the native handle and the previous
	/// wrapper is passed as the third argument. Without one, the existing data view is kept. The
	/// base runs afterwards in both cases.
	/// </summary>
	public override void VCL_PopulateFromStorage()
	{
		if( Get_Own_Handle() != 0 )
		{
			Remove_VCL_Child( m_VCL_DataView );
			m_VCL_DataView = new MultiWaterfallDataView( this, Ixvotix.PlotLab.Native.TPLMultiWaterfall.GetWaterfallDataView( Get_Own_Handle() ), m_VCL_DataView );
		}

		base.VCL_PopulateFromStorage();
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description( "The input pins for the component." )]
	[Browsable(true)]
	[Category( "OpenWire" )]
	public OpenWire.Proxy.PinList InputPins
	{
		get
		{
			return m_VCL_InputPins;
		}

		// The assigned list is passed to a new PinList for this control, which is then registered
		// with OpenWire.
		set
		{
			m_VCL_InputPins = new OpenWire.Proxy.PinList( this, "InputPins", value );
			OpenWire.Proxy.Pin.OWPinRegister( InputPins );
		}
	}

	[Browsable(true)]
	[Description( "Access the individual channels of the Multi Waterfall." )]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content )]
	public MultiWaterfallChannels Channels
	{
		get
		{
			return m_VCL_Channels;
		}

		set
		{
			Remove_VCL_Child( m_VCL_Channels );
			m_VCL_Channels = new MultiWaterfallChannels( this, "Channels", value );
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Browsable(true)]
	[Description( "Specifies the appearance and the behavior of the channel buttons." )]
	[Editor(typeof(Ixvotix.Design.PlotLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public ViewButtonSettings ChannelButtons
	{
		get
		{
			return m_VCL_ChannelButtons;
		}

		set
		{
			Remove_VCL_Child( m_VCL_ChannelButtons );
			m_VCL_ChannelButtons = new ViewButtonSettings( this, "ChannelButtons", value );
		}
	}

	/// <summary>
	/// Read-only: it changes only through _VCL_InitializeDefaults or VCL_PopulateFromStorage.
	/// </summary>
	[Browsable(false)]
	[Description( "The data view area of the Multi Waterfall." )]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden )]
	public MultiWaterfallDataView DataView
	{
		get
		{
			return m_VCL_DataView;
		}
	}

	/// <summary>
	/// Exposed under the name ToolTipZValue. Each read asks the native side for the value by Index,
	/// passed through as given; nothing is cached.
	/// </summary>
	[System.Runtime.CompilerServices.IndexerName( "ToolTipZValue" )]
	[Description("Returns the current ToolTip Z values for each channel by index.")]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public double this[int Index]
	{
		get
		{
			return Ixvotix.PlotLab.Native.TPLMultiWaterfall.GetToolTipZValue( Get_Own_Handle(), Index );
		}
	}

	public override void _VCL_RegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinRegister( InputPins );
		base._VCL_RegisterPins();
	}

	/// <summary>
	/// Unregisters this control's pins before the base runs its own step.
	/// </summary>
	public override void _VCL_UnRegisterPins()
	{
		OpenWire.Proxy.Pin.OWPinDeleted( InputPins );
		base._VCL_UnRegisterPins();
	}

	/// <summary>
	/// Releases channels, channel buttons and data view before the base; the input pin list is not
	/// part of this step. All three fields must be non-null.
	/// </summary>
	public override void VCL_DestroyIntStorge()
	{
		m_VCL_Channels.VCL_DestroyIntStorge();
		m_VCL_ChannelButtons.VCL_DestroyIntStorge();
		m_VCL_DataView.VCL_DestroyIntStorge();
		base.VCL_DestroyIntStorge();
	}

	/// <summary>
	/// Acts only when m_InUpdate is 0, like the same override in the derived classes.
	/// </summary>
	public override void MakeVCLInstance( bool FromAddRange )
	{
		if( m_InUpdate == 0 )
		{
			_VCL_InitializeDefaults( false, false );
			if( !FromAddRange )
			{
				VCL_DestroyIntStorge();
			}
		}
	}

	/// <summary>
	/// After the optional open and the color read, the pin list is recreated and registered.
	/// Channels, channel buttons and data view are then replaced, and finally BasicWaterfall's
	/// defaults run with Opened=true.
	/// </summary>
	protected new void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
		Ixvotix.PlotLab.Native.TPLMultiWaterfall._LoagVCLLibrary_();
		if( !Opened )
			OpenVcl( "TPLMultiWaterfall", FormInitSection, !( !m_FromDesignMode && m_InUpdate != 0 ) );

		if( Get_VCL_Handle() != 0 )
		{
			bool Prior = fInInit;
			int AColor = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Color" );
			BackColor = Vcl.Native.Access.GetFromColorVCL( AColor );
			fInInit = Prior;
		}

		m_VCL_InputPins = new OpenWire.Proxy.PinList( this, "InputPins" );
		OpenWire.Proxy.Pin.OWPinRegister( InputPins );
		Remove_VCL_Child( m_VCL_Channels );
		m_VCL_Channels = new MultiWaterfallChannels( this, "Channels" );
		Remove_VCL_Child( m_VCL_ChannelButtons );
		m_VCL_ChannelButtons = new ViewButtonSettings( this, "ChannelButtons" );
		Remove_VCL_Child( m_VCL_DataView );
		// When Get_Own_Handle() returns 0, the data view is built with handle 0.
		// VCL_PopulateFromStorage replaces it once it finds a non-zero handle.
		if( Get_Own_Handle() != 0 )
			m_VCL_DataView = new MultiWaterfallDataView( this, Ixvotix.PlotLab.Native.TPLMultiWaterfall.GetWaterfallDataView( Get_Own_Handle() ) );

		else
			m_VCL_DataView = new MultiWaterfallDataView( this, 0 );

		base._VCL_InitializeDefaults( FormInitSection, true );
	}

	/// <summary>
	/// The count is raised so MakeVCLInstance stays inert. Opened=true, so this form opens nothing;
	/// MultiWaterfallLayer chains here from its (root, FormInitSection) constructor.
	/// </summary>
	public MultiWaterfall( System.ComponentModel.IComponent root, bool FormInitSection, bool ADummy ) : base( root, FormInitSection, false )
	{
		bool AInitComplete = false;
		try
		{
			++m_InUpdate;

			_VCL_InitializeDefaults( root != null, true );

			--m_InUpdate;

			AInitComplete = true;
		}

		finally
		{
			if(!AInitComplete)
				base.Dispose(true);
		}
	}
	public MultiWaterfall( System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
	{
		bool AInitComplete = false;
		try
		{
			++m_InUpdate;

			_VCL_InitializeDefaults( root != null, false );

			--m_InUpdate;

			AInitComplete = true;
		}

		finally
		{
			if(!AInitComplete)
				base.Dispose(true);
		}
	}
	public MultiWaterfall( bool FormInitSection ) : base( FormInitSection )
	{
		bool AInitComplete = false;
		try
		{

			_VCL_InitializeDefaults( FormInitSection, false );
			AInitComplete = true;
		}

		finally
		{
			if(!AInitComplete)
				base.Dispose(true);
		}
	}
	/// <summary>
	/// A non-null container makes FormInitSection true. The count is raised as in the root-taking
	/// forms.
	/// </summary>
	public MultiWaterfall( System.ComponentModel.IContainer container ) : base( container )
	{
		bool AInitComplete = false;
		try
		{
			++m_InUpdate;

			_VCL_InitializeDefaults( container != null, false );

			--m_InUpdate;

			AInitComplete = true;
		}

		finally
		{
			if(!AInitComplete)
				base.Dispose(true);
		}
	}
	public MultiWaterfall( System.ComponentModel.IComponent root ) : base( root )
	{
		bool AInitComplete = false;
		try
		{
			++m_InUpdate;

			_VCL_InitializeDefaults( root != null, false );

			--m_InUpdate;

			AInitComplete = true;
		}

		finally
		{
			if(!AInitComplete)
				base.Dispose(true);
		}
	}
	/// <summary>
	/// Opens nothing; MultiWaterfallLayer() reaches this through base(100).
	/// </summary>
	public MultiWaterfall( int ADummy ) : base( 100 )
	{
		bool AInitComplete = false;
		try
		{
			_VCL_InitializeDefaults( false, true );
			AInitComplete = true;
		}

		finally
		{
			if(!AInitComplete)
				base.Dispose(true);
		}
	}
	public MultiWaterfall() : base( 100 )
	{
		bool AInitComplete = false;
		try
		{
			_VCL_InitializeDefaults( false, false );
			AInitComplete = true;
		}

		finally
		{
			if(!AInitComplete)
				base.Dispose(true);
		}
	}

	/// <summary>
	/// Pins are unregistered first, then each existing child is disposed. The method is skipped
	/// once m_IsDisposed is set.
	/// </summary>
	private void _Destroy()
	{
		if( m_IsDisposed )
			return;

		OpenWire.Proxy.Pin.OWPinDeleted( InputPins );
		if( m_VCL_InputPins != null )
			m_VCL_InputPins.Dispose();

		if( m_VCL_Channels != null )
			m_VCL_Channels.Dispose();

		if( m_VCL_ChannelButtons != null )
			m_VCL_ChannelButtons.Dispose();

		if( m_VCL_DataView != null )
			m_VCL_DataView.Dispose();
	}

	/// <summary>
	/// Base disposal runs in the finally even if a child's Dispose throws. With Disposing false,
	/// the children are not touched.
	/// </summary>
	protected override void Dispose( bool Disposing )
	{
		if( Disposing )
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
			base.Dispose( false );
	}
}
}
