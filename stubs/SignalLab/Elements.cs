// Stand-in for SignalLab, the maker's sibling library: the position and size settings of a
// component element, bound to the native sub-objects "Position" and "Size".

namespace Ixvotix.SignalLab
{
public class ElementOffsets : Vcl.VclPersistent
{
	public ElementOffsets( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
	{
	}

	public ElementOffsets( Vcl.IVclContainer container, string property_name, ElementOffsets other ) : base( container, property_name, other )
	{
	}
}

public class Element2DSize : Vcl.VclPersistent
{
	public Element2DSize( Vcl.IVclContainer container, string property_name ) : base( container, property_name )
	{
	}

	public Element2DSize( Vcl.IVclContainer container, string property_name, Element2DSize other ) : base( container, property_name, other )
	{
	}
}
}
