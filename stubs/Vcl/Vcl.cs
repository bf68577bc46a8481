// Stand-in for the maker's .NET framework around the native library (namespace Vcl):
// the container interface, temporary storage, and the design-time converter and collection editor.

using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Vcl
{
// What passes itself as the container of a sub-object: controls, sub-objects, collections.
public interface IVclContainer
{
	bool Get_Has_Storage();
	int Get_Own_Handle();
	void Add_VCL_Child( IVclContainer child );
	void Remove_VCL_Child( IVclContainer child );
	void VCL_PopulateFromStorage();
	void VCL_PopulateStorage( bool InvalidateHandle );
}

// A value kept while there is no native object to hold it.
public struct VclTmpStorage<T>
{
	private T m_Value;
	private bool m_Assigned;

	public void Set( T value )
	{
		m_Value = value;
		m_Assigned = true;
	}

	public T Get()
	{
		return m_Value;
	}

	public bool IsAssigned()
	{
		return m_Assigned;
	}
}

public class VCLCopmonentConverter : ComponentConverter
{
	public VCLCopmonentConverter( Type type ) : base( type )
	{
	}
}

public class VCLCustomCollectionEditor<TCollection, TItem> : CollectionEditor
{
	public VCLCustomCollectionEditor( Type type ) : base( type )
	{
	}

	protected override Type CreateCollectionItemType()
	{
		return typeof( TItem );
	}
}
}
