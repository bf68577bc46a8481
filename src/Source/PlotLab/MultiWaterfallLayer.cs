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
/// Draw layer that reuses all MultiWaterfall children and opens its native object as
/// "TPLMultiWaterfallLayer". ExternalMultiWaterfallElement derives from it.
/// </summary>
[TypeConverter(typeof(Vcl.VCLCopmonentConverter))]
[Description( "A multi channel waterfall draw layer." )]
[ToolboxItem( false )]
public class MultiWaterfallLayer : Ixvotix.PlotLab.MultiWaterfall
{
	protected override int GetIntColorType()
	{
		return 1;
	}

	/// <summary>
	/// Only forwards the call; MultiWaterfall releases the channels, buttons and data view.
	/// </summary>
	public override void VCL_DestroyIntStorge()
	{
		base.VCL_DestroyIntStorge();
	}

	/// <summary>
	/// Overriding makes the virtual call run this level's hidden _VCL_InitializeDefaults, which
	/// then runs MultiWaterfall's and BasicWaterfall's versions with Opened=true.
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
	/// Example: from MultiWaterfallLayer(), with m_InUpdate 0 and not in design mode, OpenVcl gets
	/// "TPLMultiWaterfallLayer" and a last argument of true. MultiWaterfall's version then skips
	/// opening but rebuilds the pins and children.
	/// </summary>
	protected new void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
		Ixvotix.PlotLab.Native.TPLMultiWaterfallLayer._LoagVCLLibrary_();
		if( !Opened )
			OpenVcl( "TPLMultiWaterfallLayer", FormInitSection, !( !m_FromDesignMode && m_InUpdate != 0 ) );

		if( Get_VCL_Handle() != 0 )
		{
			// Keeps fInInit unchanged across the BackColor assignment.
			bool Prior = fInInit;
			int AColor = Vcl.Native.Access.VCL_GetIntegerProperty( Get_VCL_Handle(), "Color" );
			BackColor = Vcl.Native.Access.GetFromColorVCL( AColor );
			fInInit = Prior;
		}

		base._VCL_InitializeDefaults( FormInitSection, true );
	}

	public MultiWaterfallLayer( System.ComponentModel.IComponent root, bool FormInitSection, bool ADummy ) : base( root, FormInitSection, false )
	{
		bool AInitComplete = false;
		try
		{
			// The count is raised so MakeVCLInstance stays inert. With Opened=true, no native
			// object is opened.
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
	public MultiWaterfallLayer( System.ComponentModel.IComponent root, bool FormInitSection ) : base( root, FormInitSection, false )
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
	/// Does not raise m_InUpdate, unlike the root-taking forms.
	/// </summary>
	public MultiWaterfallLayer( bool FormInitSection ) : base( FormInitSection )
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
	public MultiWaterfallLayer( System.ComponentModel.IComponent root ) : base( root )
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
	/// Opens nothing; ExternalMultiWaterfallElement() reaches here through base(100).
	/// </summary>
	public MultiWaterfallLayer( int ADummy ) : base( 100 )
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
	public MultiWaterfallLayer() : base( 100 )
	{
		bool AInitComplete = false;
		try
		{
			// Opens "TPLMultiWaterfallLayer" itself, because the base, reached through base(100),
			// opened nothing.
			_VCL_InitializeDefaults( false, false );
			AInitComplete = true;
		}

		finally
		{
			if(!AInitComplete)
				base.Dispose(true);
		}
	}
}
}
