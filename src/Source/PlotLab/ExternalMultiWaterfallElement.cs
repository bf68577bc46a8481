//---------------------------------------------------------------------------

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Vcl;
using Ixvotix.PlotLab.Native;
using Ixvotix.PlotLab;

//---------------------------------------------------------------------------

namespace Ixvotix.PlotLab
{
/// <summary>
/// A MultiWaterfallLayer that adds Position and Size child wrappers; it opens its native object
/// under the class name "TPLExternalMultiWaterfallElement" unless it is reached with Opened=true
/// from a derived class.
/// </summary>
[ToolboxItem( false )]
[Description( "A scope component element." )]
[TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
public class ExternalMultiWaterfallElement : Ixvotix.PlotLab.MultiWaterfallLayer
{
	private Ixvotix.SignalLab.ElementOffsets m_VCL_Position;
	private Ixvotix.SignalLab.Element2DSize m_VCL_Size;

	/// <summary>
	/// Returns the fixed value 1; every override of this method in these files returns the same
	/// value.
	/// </summary>
	protected override int GetIntColorType()
	{
		return 1;
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Browsable(true)]
	[Editor(typeof(Ixvotix.Design.PlotLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[Description( "Specifies the position of the component element." )]
	public Ixvotix.SignalLab.ElementOffsets Position
	{
		get
		{
			return m_VCL_Position;
		}

		// The old wrapper goes to Remove_VCL_Child first. The field then holds a new wrapper built
		// from the assigned value under the name "Position", not the assigned object itself.
		set
		{
			Remove_VCL_Child( m_VCL_Position );
			m_VCL_Position = new Ixvotix.SignalLab.ElementOffsets( this, "Position", value );
		}
	}

	[Editor(typeof(Ixvotix.Design.PlotLab.LocalPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
	[Browsable(true)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Description( "Specifies the size of the component element." )]
	public new Ixvotix.SignalLab.Element2DSize Size
	{
		get
		{
			return m_VCL_Size;
		}

		// Uses the same replace pattern as Position, under the name "Size".
		set
		{
			Remove_VCL_Child( m_VCL_Size );
			m_VCL_Size = new Ixvotix.SignalLab.Element2DSize( this, "Size", value );
		}
	}

	/// <summary>
	/// Releases the children's storage before the base's. Both fields must be non-null, which the
	/// constructors' call to _VCL_InitializeDefaults sets up.
	/// </summary>
	public override void VCL_DestroyIntStorge()
	{
		m_VCL_Position.VCL_DestroyIntStorge();
		m_VCL_Size.VCL_DestroyIntStorge();
		base.VCL_DestroyIntStorge();
	}

	/// <summary>
	/// Acts only when m_InUpdate is 0, so it does nothing while a constructor holds the count
	/// raised. It re-runs the whole initialization chain and then, unless FromAddRange is true,
	/// releases the internal storage.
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
	/// Declared new rather than virtual, so each level calls its own version and passes Opened=true
	/// to its base; only the level that receives Opened=false calls OpenVcl. The last OpenVcl
	/// argument equals m_FromDesignMode || m_InUpdate == 0. Inside a constructor that raised the
	/// count, outside design mode, it is false.
	/// </summary>
	protected new void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
		Ixvotix.PlotLab.Native.TPLExternalMultiWaterfallElement._LoagVCLLibrary_();
		if( !Opened )
			OpenVcl( "TPLExternalMultiWaterfallElement", FormInitSection, !( !m_FromDesignMode && m_InUpdate != 0 ) );

		if( Get_VCL_Handle() != 0 )
		{
			// BackColor is set from the native "Color" property. fInInit is saved and restored so
			// the assignment leaves that flag as it was.
			bool Prior = fInInit;
			int AColor = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Color" );
			BackColor = Vcl.Native.Access.GetFromColorVCL( AColor );
			fInInit = Prior;
		}

		// Earlier wrappers are removed before new defaults are built, because MakeVCLInstance can
		// run this method again on a live object.
		Remove_VCL_Child( m_VCL_Position );
		m_VCL_Position = new Ixvotix.SignalLab.ElementOffsets( this, "Position" );
		Remove_VCL_Child( m_VCL_Size );
		m_VCL_Size = new Ixvotix.SignalLab.Element2DSize( this, "Size" );
		base._VCL_InitializeDefaults( FormInitSection, true );
	}

	public ExternalMultiWaterfallElement( System.ComponentModel.IComponent root, bool FormInitSection, bool ADummy ) : base( root, FormInitSection, false )
	{
		bool AInitComplete = false;
		try
		{
			// Raising m_InUpdate keeps MakeVCLInstance inert during construction. This
			// three-argument form passes Opened=true, so it opens no native object; derived
			// classes chain to it from their (root, FormInitSection) constructors.
			++m_InUpdate;

			_VCL_InitializeDefaults( root != null, true );

			--m_InUpdate;

			AInitComplete = true;
		}

		finally
		{
			// AInitComplete is false here only when initialization threw. base.Dispose runs before
			// the exception leaves, and this class's _Destroy is not called on that path.
			if(!AInitComplete)
				base.Dispose(true);
		}
	}
	public ExternalMultiWaterfallElement( System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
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
	public ExternalMultiWaterfallElement( bool FormInitSection ) : base( FormInitSection )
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
	public ExternalMultiWaterfallElement( System.ComponentModel.IComponent root ) : base( root )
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
	/// Opens nothing, because Opened=true. Example: ExternalMultiWaterfallMatrixLayer() reaches
	/// this through base(100), and its own body then opens "TPLExternalMultiWaterfallMatrixLayer".
	/// </summary>
	public ExternalMultiWaterfallElement( int ADummy ) : base( 100 )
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
	/// <summary>
	/// Opens "TPLExternalMultiWaterfallElement" itself, as the most derived type.
	/// </summary>
	public ExternalMultiWaterfallElement() : base( 100 )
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
	/// Does nothing once m_IsDisposed is set; otherwise it disposes whichever child wrappers exist.
	/// </summary>
	private void _Destroy()
	{
		if( m_IsDisposed )
			return;

		if( m_VCL_Position != null )
			m_VCL_Position.Dispose();

		if( m_VCL_Size != null )
			m_VCL_Size.Dispose();
	}

	/// <summary>
	/// With Disposing true, the finally makes base disposal run even if a child's Dispose throws.
	/// With false, the child wrappers are left alone and only the base is called.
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
