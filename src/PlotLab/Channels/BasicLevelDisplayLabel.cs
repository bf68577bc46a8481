/*
 * Wraps a native persistent object; its three constructors pass a container, optionally a handle
 * and optionally another instance to copy straight to VclPersistent.
 */
namespace Ixvotix.PlotLab
{
    public class BasicLevelDisplayLabel : Vcl.VclPersistent
    {
        public BasicLevelDisplayLabel( Vcl.IVclContainer container, int handle, Ixvotix.PlotLab.BasicLevelDisplayLabel other )
            : base( container, handle, other )
        {
        }

        public BasicLevelDisplayLabel( Vcl.IVclContainer container, int handle )
            : base( container, handle )
        {
        }

        public BasicLevelDisplayLabel( Vcl.IVclContainer container )
            : base( container )
        {
        }
    }
}
