// Stand-in for the maker's .NET framework (namespace Vcl): the base of the controls that wrap a
// native object. It makes the native object when asked to, or when the control is put on a form,
// and keeps the settings in temporary storage and frees the native object when it is taken off.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Vcl
{
public class VclControl : Control, IVclContainer
{
	private int m_Handle;
	private VclTmpStorage<Color> m_BackColor;
	private readonly List<IVclContainer> m_Children = new List<IVclContainer>();
	protected int m_InUpdate;
	protected bool m_FromDesignMode;
	protected bool fInInit;
	protected bool m_IsDisposed;

	public VclControl( IComponent root )
	{
		m_FromDesignMode = root != null && root.Site != null && root.Site.DesignMode;
	}

	public VclControl( IComponent root, bool FormInitSection, bool ADummy ) : this( root )
	{
	}

	public VclControl( bool FormInitSection )
	{
	}

	public VclControl( IContainer container )
	{
		if( container != null )
			container.Add( this );
	}

	public VclControl( int ADummy )
	{
	}

	protected void OpenVcl( string className, bool FormInitSection, bool CreateNow )
	{
		if( !CreateNow || m_Handle != 0 )
			return;

		m_Handle = Vcl.Native.Access.Open( className );
		VCL_PopulateFromStorage();
	}

	public int Get_Own_Handle()
	{
		return m_Handle;
	}

	public int Get_VCL_Handle()
	{
		return m_Handle;
	}

	public bool Get_Has_Storage()
	{
		return m_Handle == 0;
	}

	public void Add_VCL_Child( IVclContainer child )
	{
		m_Children.Add( child );
	}

	public void Remove_VCL_Child( IVclContainer child )
	{
		m_Children.Remove( child );
	}

	protected virtual int GetIntColorType()
	{
		return 0;
	}

	public virtual void MakeVCLInstance( bool FromAddRange )
	{
	}

	public virtual void VCL_PopulateFromStorage()
	{
		if( m_BackColor.IsAssigned() )
			Vcl.Native.Access.VCL_SetIntegerProperty( m_Handle, "Color", Vcl.Native.Access.GetVCLColor( m_BackColor.Get() ) );

		foreach( IVclContainer AChild in m_Children.ToArray() )
			AChild.VCL_PopulateFromStorage();
	}

	public virtual void VCL_PopulateStorage( bool InvalidateHandle )
	{
		m_BackColor.Set( Vcl.Native.Access.GetFromColorVCL( Vcl.Native.Access.VCL_GetIntegerProperty( m_Handle, "Color" ) ) );
		foreach( IVclContainer AChild in m_Children.ToArray() )
			AChild.VCL_PopulateStorage( InvalidateHandle );

		if( InvalidateHandle )
			m_Handle = 0;
	}

	public virtual void VCL_DestroyIntStorge()
	{
		m_BackColor = new VclTmpStorage<Color>();
	}

	public virtual void _VCL_RegisterPins()
	{
	}

	public virtual void _VCL_UnRegisterPins()
	{
	}

	protected override void OnBackColorChanged( EventArgs e )
	{
		base.OnBackColorChanged( e );
		if( fInInit )
			return;

		if( m_Handle != 0 )
			Vcl.Native.Access.VCL_SetIntegerProperty( m_Handle, "Color", Vcl.Native.Access.GetVCLColor( BackColor ) );

		else
			m_BackColor.Set( BackColor );
	}

	protected override void OnParentChanged( EventArgs e )
	{
		base.OnParentChanged( e );
		if( Parent != null && m_Handle == 0 )
		{
			MakeVCLInstance( false );
			_VCL_RegisterPins();
		}

		else if( Parent == null && m_Handle != 0 )
		{
			int AHandle = m_Handle;
			_VCL_UnRegisterPins();
			VCL_PopulateStorage( true );
			Vcl.Native.Access.Free( AHandle );
		}
	}

	protected override void Dispose( bool disposing )
	{
		if( disposing && m_Handle != 0 )
		{
			Vcl.Native.Access.Free( m_Handle );
			m_Handle = 0;
		}

		m_IsDisposed = true;
		base.Dispose( disposing );
	}
}
}
