// Stand-in for OpenWire, the maker's pin and connection library: pins are kept in a register of
// the live pins that can be connected; nothing is connected here.

using System;
using System.Collections.Generic;

namespace OpenWire.Proxy
{
public class Pin : IDisposable
{
	private static readonly HashSet<Pin> s_Registered = new HashSet<Pin>();

	public static IEnumerable<Pin> RegisteredPins
	{
		get { return s_Registered; }
	}

	public static void OWPinRegister( Pin pin )
	{
		s_Registered.Add( pin );
	}

	public static void OWPinDeleted( Pin pin )
	{
		s_Registered.Remove( pin );
	}

	public void Dispose()
	{
		OWPinDeleted( this );
	}
}

public class SinkPin : Pin
{
	public SinkPin( object owner, string name )
	{
	}

	public SinkPin( object owner, string name, SinkPin other )
	{
	}
}

public class PinList : Pin
{
	public PinList( object owner, string name )
	{
	}

	public PinList( object owner, string name, PinList other )
	{
	}
}
}
