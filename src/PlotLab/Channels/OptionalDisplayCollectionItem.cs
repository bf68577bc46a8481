/*
 * Serves as the abstract base that OptionalDisplayCollection requires of its item type. Each
 * constructor forwards its arguments unchanged to VclPersistent, covering binding by handle, by
 * container and handle, or by container and property name, with or without an instance to copy,
 * plus an unbound parameterless form.
 */
namespace Ixvotix.PlotLab
{
    public abstract class OptionalDisplayCollectionItem : Vcl.VclPersistent
    {
        protected OptionalDisplayCollectionItem( int handle )
            : base( handle )
        {
        }

        protected OptionalDisplayCollectionItem( Vcl.IVclContainer container, int handle, Ixvotix.PlotLab.OptionalDisplayCollectionItem other )
            : base( container, handle, other )
        {
        }

        protected OptionalDisplayCollectionItem( Vcl.IVclContainer container, int handle )
            : base( container, handle )
        {
        }

        protected OptionalDisplayCollectionItem( Vcl.IVclContainer container, string property_name, Ixvotix.PlotLab.OptionalDisplayCollectionItem other )
            : base( container, property_name, other )
        {
        }

        protected OptionalDisplayCollectionItem( Vcl.IVclContainer container, string property_name )
            : base( container, property_name )
        {
        }

        protected OptionalDisplayCollectionItem( Vcl.IVclContainer container )
            : base( container )
        {
        }

        protected OptionalDisplayCollectionItem()
        {
        }
    }
}
