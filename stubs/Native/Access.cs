// Stand-in for the native (Delphi VCL) library that PlotLab wraps: it draws nothing.
// It keeps a table of native objects: handle -> class name, integer properties,
// sub-objects by name and, for a collection, its items in order.

using System;
using System.Collections.Generic;
using System.Drawing;

namespace Vcl.Native
{
internal class NativeObject
{
	public string ClassName;
	public readonly Dictionary<string, int> Integers = new Dictionary<string, int>();
	public readonly Dictionary<string, int> Objects = new Dictionary<string, int>();
	public readonly List<int> Items = new List<int>();
}

public static class Access
{
	private static readonly Dictionary<int, NativeObject> s_Objects = new Dictionary<int, NativeObject>();
	private static readonly HashSet<string> s_Loaded = new HashSet<string>();
	private static int s_LastHandle;

	internal static void Load( string className )
	{
		s_Loaded.Add( className );
	}

	internal static int Open( string className )
	{
		if( !s_Loaded.Contains( className ) )
			throw new InvalidOperationException( "Native class " + className + " is not loaded." );

		return New( className );
	}

	private static int New( string className )
	{
		s_Objects.Add( ++s_LastHandle, new NativeObject { ClassName = className } );
		return s_LastHandle;
	}

	internal static NativeObject Get( int handle )
	{
		NativeObject AResult;
		if( !s_Objects.TryGetValue( handle, out AResult ) )
			throw new InvalidOperationException( "No native object has the handle " + handle + "." );

		return AResult;
	}

	internal static void Free( int handle )
	{
		NativeObject AObject = Get( handle );
		s_Objects.Remove( handle );
		foreach( int ASubObject in AObject.Objects.Values )
			Free( ASubObject );

		foreach( int AItem in AObject.Items )
			Free( AItem );
	}

	public static int VCL_GetIntegerProperty( int handle, string name )
	{
		int AResult;
		Get( handle ).Integers.TryGetValue( name, out AResult );
		return AResult;
	}

	public static void VCL_SetIntegerProperty( int handle, string name, int value )
	{
		Get( handle ).Integers[ name ] = value;
	}

	// The sub-object of that name, made on first request; none (0) for the handle 0.
	public static int VCL_GetObjectProperty( int handle, string name )
	{
		if( handle == 0 )
			return 0;

		NativeObject AObject = Get( handle );
		int AResult;
		if( !AObject.Objects.TryGetValue( name, out AResult ) )
			AObject.Objects.Add( name, AResult = New( name ) );

		return AResult;
	}

	public static int VCL_CollectionCount( int handle )
	{
		return Get( handle ).Items.Count;
	}

	public static int VCL_CollectionItem( int handle, int index )
	{
		return Get( handle ).Items[ index ];
	}

	public static int VCL_CollectionInsert( int handle, int index )
	{
		NativeObject ACollection = Get( handle );
		int AResult = New( ACollection.ClassName + "Item" );
		ACollection.Items.Insert( index, AResult );
		return AResult;
	}

	public static void VCL_CollectionDelete( int handle, int index )
	{
		List<int> AItems = Get( handle ).Items;
		int AItem = AItems[ index ];
		AItems.RemoveAt( index );
		Free( AItem );
	}

	public static int GetVCLColor( Color color )
	{
		return color.R | ( color.G << 8 ) | ( color.B << 16 );
	}

	public static Color GetFromColorVCL( int color )
	{
		return Color.FromArgb( color & 0xFF, ( color >> 8 ) & 0xFF, ( color >> 16 ) & 0xFF );
	}
}
}
