// Stand-in for the PlotLab entry points of the native (Delphi VCL) library: it draws nothing.
// Loading a class makes it known to Vcl.Native.Access; the getters hand out the native sub-objects.

using System;

namespace Ixvotix.PlotLab.Native
{
public static class TPLMultiWaterfall
{
	public static void _LoagVCLLibrary_()
	{
		Vcl.Native.Access.Load( "TPLMultiWaterfall" );
	}

	public static int GetWaterfallDataView( int handle )
	{
		return Vcl.Native.Access.VCL_GetObjectProperty( handle, "DataView" );
	}

	// No tooltip is shown here, so each channel's value is NaN.
	public static double GetToolTipZValue( int handle, int index )
	{
		int AChannels = Vcl.Native.Access.VCL_GetObjectProperty( handle, "Channels" );
		if( index < 0 || index >= Vcl.Native.Access.VCL_CollectionCount( AChannels ) )
			throw new ArgumentOutOfRangeException( "index" );

		return double.NaN;
	}
}

public static class TPLMultiWaterfallLayer
{
	public static void _LoagVCLLibrary_()
	{
		Vcl.Native.Access.Load( "TPLMultiWaterfallLayer" );
	}
}

public static class TPLExternalMultiWaterfallElement
{
	public static void _LoagVCLLibrary_()
	{
		Vcl.Native.Access.Load( "TPLExternalMultiWaterfallElement" );
	}
}

public static class TPLExternalMultiWaterfallMatrixLayer
{
	public static void _LoagVCLLibrary_()
	{
		Vcl.Native.Access.Load( "TPLExternalMultiWaterfallMatrixLayer" );
	}
}

public static class TPLMultiWaterfallChannel
{
	public static int GetVC_Data( int handle )
	{
		return Vcl.Native.Access.VCL_GetObjectProperty( handle, "Data" );
	}
}

public static class TSLChannelDisplayLevelView
{
	public static int GetLevelLabel( int handle )
	{
		return Vcl.Native.Access.VCL_GetObjectProperty( handle, "LevelLabel" );
	}
}
}
