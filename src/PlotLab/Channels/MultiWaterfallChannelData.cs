/*
 * Wraps a native persistent object; its constructors forward a container, an optional native
 * handle and an optional instance to copy unchanged to VclPersistent.
 */
namespace Ixvotix.PlotLab
{
    public class MultiWaterfallChannelData : Vcl.VclPersistent
    {
        public MultiWaterfallChannelData( Vcl.IVclContainer container, int handle, Ixvotix.PlotLab.MultiWaterfallChannelData other )
            : base( container, handle, other )
        {
        }

        public MultiWaterfallChannelData( Vcl.IVclContainer container, int handle )
            : base( container, handle )
        {
        }

        public MultiWaterfallChannelData( Vcl.IVclContainer container )
            : base( container )
        {
        }
    }
}
