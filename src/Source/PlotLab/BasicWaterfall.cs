//---------------------------------------------------------------------------

using Vcl;

//---------------------------------------------------------------------------

namespace Ixvotix.PlotLab
{
/// <summary>
/// Abstract base control; every constructor passes its arguments straight to VclControl.
/// </summary>
public abstract class BasicWaterfall : Vcl.VclControl
{
	/// <summary>
	/// Does nothing here; both arguments are ignored.
	/// </summary>
	protected void _VCL_InitializeDefaults( bool FormInitSection, bool Opened )
	{
	}

	protected BasicWaterfall( System.ComponentModel.IComponent root, bool FormInitSection, bool ADummy ) : base( root, FormInitSection, ADummy )
	{
	}

	protected BasicWaterfall( bool FormInitSection ) : base( FormInitSection )
	{
	}

	protected BasicWaterfall( System.ComponentModel.IContainer container ) : base( container )
	{
	}

	protected BasicWaterfall( System.ComponentModel.IComponent root ) : base( root )
	{
	}

	/// <summary>
	/// ADummy is only handed on to the base constructor.
	/// </summary>
	protected BasicWaterfall( int ADummy ) : base( ADummy )
	{
	}
}
}
