//---------------------------------------------------------------------------

using Vcl;

//---------------------------------------------------------------------------

namespace Ixvotix.PlotLab
{
/// <summary>
/// Wraps a native persistent object bound through a container and property name; the second
/// constructor also hands the base another instance to copy from.
/// </summary>
public class ViewButtonSettings : Vcl.VclPersistent
{
	public ViewButtonSettings( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
	{
	}

	public ViewButtonSettings( Vcl.IVclContainer container, string property_name, ViewButtonSettings other ) : base( container, property_name, other )
	{
	}
}
}
