//---------------------------------------------------------------------------

using Vcl;

//---------------------------------------------------------------------------

namespace Ixvotix.PlotLab
{
/// <summary>
/// Wraps a native persistent object always bound through a container and a handle; the second
/// constructor also passes another instance to copy.
/// </summary>
public class MultiWaterfallDataView : Vcl.VclPersistent
{
	public MultiWaterfallDataView( Vcl.IVclContainer container, int handle ) : base( container, handle )
	{
	}

	public MultiWaterfallDataView( Vcl.IVclContainer container, int handle, MultiWaterfallDataView other ) : base( container, handle, other )
	{
	}
}
}
