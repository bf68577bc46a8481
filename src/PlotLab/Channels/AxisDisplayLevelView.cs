/*
 * Wraps a native persistent object. Each constructor passes its arguments unchanged to the
 * matching VclPersistent constructor, so the object can be bound by handle, by a container and
 * handle, or by a container and property name, with or without another instance to copy, or
 * created unbound.
 */
namespace Ixvotix.PlotLab
{
    public class AxisDisplayLevelView : Vcl.VclPersistent
    {
        public AxisDisplayLevelView( int handle )
            : base( handle )
        {
        }

        public AxisDisplayLevelView( Vcl.IVclContainer container, int handle, Ixvotix.PlotLab.AxisDisplayLevelView other )
            : base( container, handle, other )
        {
        }

        public AxisDisplayLevelView( Vcl.IVclContainer container, int handle )
            : base( container, handle )
        {
        }

        public AxisDisplayLevelView( Vcl.IVclContainer container, string property_name, Ixvotix.PlotLab.AxisDisplayLevelView other )
            : base( container, property_name, other )
        {
        }

        public AxisDisplayLevelView( Vcl.IVclContainer container, string property_name )
            : base( container, property_name )
        {
        }

        public AxisDisplayLevelView( Vcl.IVclContainer container )
            : base( container )
        {
        }

        public AxisDisplayLevelView()
        {
        }
    }
}
