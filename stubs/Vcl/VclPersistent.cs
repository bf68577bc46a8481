// Stand-in for the maker's .NET framework (namespace Vcl): the base of the sub-objects that
// wrap a native object, found by handle or, by property name, as a sub-object of their container's.

using System;
using System.Collections.Generic;

namespace Vcl
{
public class VclPersistent : IVclContainer, IDisposable
{
	private readonly IVclContainer m_Container;
	private string m_PropertyName;
	private int m_Handle;
	private readonly List<IVclContainer> m_Children = new List<IVclContainer>();
	protected bool m_IsDisposed;

	public VclPersistent()
	{
	}

	public VclPersistent( int handle )
	{
		m_Handle = handle;
	}

	public VclPersistent( IVclContainer container )
	{
		m_Container = container;
		container.Add_VCL_Child( this );
	}

	public VclPersistent( IVclContainer container, int handle ) : this( container )
	{
		m_Handle = handle;
	}

	public VclPersistent( IVclContainer container, int handle, VclPersistent other ) : this( container, handle )
	{
	}

	public VclPersistent( IVclContainer container, string property_name ) : this( container )
	{
		m_PropertyName = property_name;
	}

	public VclPersistent( IVclContainer container, string property_name, VclPersistent other ) : this( container, property_name )
	{
	}

	public int Get_Own_Handle()
	{
		if( m_Handle != 0 || m_PropertyName == null )
			return m_Handle;

		return Vcl.Native.Access.VCL_GetObjectProperty( m_Container.Get_Own_Handle(), m_PropertyName );
	}

	public int Get_VCL_Handle()
	{
		return Get_Own_Handle();
	}

	// Binds this object to a native object of its own, in place of a property name.
	public void Set_VCL_Handle( int handle )
	{
		m_Handle = handle;
		m_PropertyName = null;
	}

	public virtual bool Get_Has_Storage()
	{
		return false;
	}

	public void Add_VCL_Child( IVclContainer child )
	{
		m_Children.Add( child );
	}

	public void Remove_VCL_Child( IVclContainer child )
	{
		m_Children.Remove( child );
	}

	public virtual void VCL_PopulateFromStorage()
	{
		foreach( IVclContainer AChild in m_Children.ToArray() )
			AChild.VCL_PopulateFromStorage();
	}

	public virtual void VCL_PopulateStorage( bool InvalidateHandle )
	{
		foreach( IVclContainer AChild in m_Children.ToArray() )
			AChild.VCL_PopulateStorage( InvalidateHandle );

		if( InvalidateHandle )
			m_Handle = 0;
	}

	public virtual void VCL_DestroyIntStorge()
	{
	}

	public virtual void VCLUpdate()
	{
	}

	public virtual void _VCL_RegisterPins()
	{
	}

	public virtual void _VCL_UnRegisterPins()
	{
	}

	public void Dispose()
	{
		Dispose( true );
	}

	protected virtual void Dispose( bool disposing )
	{
		m_IsDisposed = true;
	}
}
}
