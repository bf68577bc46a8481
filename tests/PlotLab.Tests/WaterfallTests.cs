/*
 * Checks that a MultiWaterfall and its parts stay bound to the right entries of the static native
 * object table in Vcl.Native.Access, by comparing each wrapper's Get_Own_Handle with the
 * sub-object or collection item that the table holds. The helpers read sub-objects and colour
 * integers straight from that table. AssertInStep runs after each batch of changes to the Channels
 * collection. The tests cover opening on a form, list edits, copying setters, settings kept while
 * no native object exists, pin registration, taking the control off a form and putting it back,
 * design-time attribute lookup, and disposal.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using Ixvotix.PlotLab;
using OpenWire.Proxy;
using Vcl.Native;
using Xunit;

// The native stand-in and the pin register are shared by all tests, as WinForms is by its thread.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

public class WaterfallTests
{
    /// <summary>
    /// VCL_GetObjectProperty makes a named sub-object on first request and returns the same handle
    /// after that, so this helper both reads the sub-object and, where needed, makes it. Equality
    /// with a wrapper's handle therefore shows that both point at one native sub-object. Handle 0
    /// gives 0.
    /// </summary>
    static int Sub( int handle, string name ) => Access.VCL_GetObjectProperty( handle, name );

    /// <summary>
    /// A colour that was never written reads as 0, because TryGetValue leaves the default. Values
    /// pack red in the low byte, so FromArgb( 1, 2, 3 ) reads 0x030201.
    /// </summary>
    static int NativeColor( int handle ) => Access.VCL_GetIntegerProperty( handle, "Color" );

    static MultiWaterfallChannel[] Items( MultiWaterfall waterfall ) => waterfall.Channels.Cast<MultiWaterfallChannel>().ToArray();

    /// <summary>
    /// Three rules are checked. The Channels wrapper must be the waterfall's "Channels" sub-object.
    /// The native item handles must equal the channels' handles in the same order, since
    /// Assert.Equal compares the two sequences element by element. No channel may be left with
    /// handle 0, which would mean it has no native item.
    /// </summary>
    static void AssertInStep( MultiWaterfall waterfall )
    {
        Assert.Equal( Sub( waterfall.Get_Own_Handle(), "Channels" ), waterfall.Channels.Get_Own_Handle() );
        Assert.Equal( Access.Get( waterfall.Channels.Get_Own_Handle() ).Items, Items( waterfall ).Select( c => c.Get_Own_Handle() ) );
        Assert.DoesNotContain( 0, Items( waterfall ).Select( c => c.Get_Own_Handle() ) );
    }

    /// <summary>
    /// Adding to Controls sets Parent, and VclControl.OnParentChanged then calls MakeVCLInstance
    /// and _VCL_RegisterPins while the handle is still 0.
    /// </summary>
    static MultiWaterfall OnForm( Form form )
    {
        var waterfall = new MultiWaterfall();
        form.Controls.Add( waterfall );
        return waterfall;
    }

    /// <summary>
    /// Pins enter the static register through OWPinRegister and leave it on Dispose, so membership
    /// tells whether a pin is live.
    /// </summary>
    static bool Registered( Pin pin ) => Pin.RegisteredPins.Contains( pin );

    [Fact]
    public void WaterfallOnFormOpensItsNativeObjectAndBindsItsParts()
    {
        using( var form = new Form() )
        {
            var waterfall = OnForm( form );
            int handle = waterfall.Get_Own_Handle();

            Assert.Equal( "TPLMultiWaterfall", Access.Get( handle ).ClassName );
            // ToArgb compares only the colour channels, because Color equality also weighs whether
            // a colour is a named one, as Color.Black is.
            Assert.Equal( Color.Black.ToArgb(), waterfall.BackColor.ToArgb() );
            Assert.Equal( Sub( handle, "ChannelButtons" ), waterfall.ChannelButtons.Get_Own_Handle() );
            Assert.Equal( Sub( handle, "DataView" ), waterfall.DataView.Get_Own_Handle() );
            AssertInStep( waterfall );

            // Once the native object is open, a new BackColor goes straight to the native Color
            // integer through OnBackColorChanged.
            waterfall.BackColor = Color.FromArgb( 1, 2, 3 );
            Assert.Equal( 0x030201, NativeColor( handle ) );
        }
    }

    [Fact]
    public void ChannelsStayInStepWithTheNativeList()
    {
        using( var form = new Form() )
        {
            var waterfall = OnForm( form );
            var channels = waterfall.Channels;

            var first = channels.Add();
            channels.Add( 3 );
            var added = new MultiWaterfallChannel();
            channels.Add( added );
            var inserted = new MultiWaterfallChannel();
            channels.Insert( 1, inserted );
            channels.AddRange( new[] { new MultiWaterfallChannel(), new MultiWaterfallChannel() } );
            AssertInStep( waterfall );
            // Count trace: Add() gives 1, Add( 3 ) gives 4, Add( added ) gives 5, Insert( 1,
            // inserted ) gives 6, and AddRange of two gives 8, with inserted at index 1 behind
            // first.
            Assert.Equal( 8, channels.Count );
            Assert.Equal( 1, channels.IndexOf( inserted ) );
            Assert.Same( first, channels[ 0 ] );

            channels.Remove( 0 );
            channels.Remove( added );
            channels[ 2 ] = new MultiWaterfallChannel();
            ( (System.Collections.IList)channels ).Insert( 0, new MultiWaterfallChannel() );
            ( (System.Collections.IList)channels ).RemoveAt( 3 );
            AssertInStep( waterfall );
            // Trace: Remove( 0 ) takes out first by index (7 left, inserted now at 0), Remove(
            // added ) leaves 6, the indexer replaces one item in place (still 6), the IList Insert
            // at 0 makes 7 and moves inserted back to 1, and RemoveAt( 3 ) leaves 6.
            Assert.Equal( 6, channels.Count );
            Assert.Equal( 1, channels.IndexOf( inserted ) );
            Assert.Equal( -1, channels.IndexOf( added ) );

            channels.Clear();
            AssertInStep( waterfall );
            Assert.Empty( Access.Get( channels.Get_Own_Handle() ).Items );
        }
    }

    [Fact]
    public void ChannelsSetterCopiesIntoTheNativeListInPlaceOfItsItems()
    {
        using( var form = new Form() )
        {
            var source = new MultiWaterfall( (IContainer)null );
            source.Channels.Add( 2 );
            source.Channels[ 1 ].Color = Color.Red;
            var target = OnForm( form );
            target.Channels.Add( 3 );

            // The setter is expected to replace the target's three channels with new copies of the
            // source's two, so the copies are other objects and their colours land on the target's
            // own native items.
            target.Channels = source.Channels;
            AssertInStep( target );
            Assert.Equal( 2, target.Channels.Count );
            Assert.NotSame( source.Channels[ 1 ], target.Channels[ 1 ] );
            Assert.Equal( Access.GetVCLColor( Color.Red ), NativeColor( target.Channels[ 1 ].Get_Own_Handle() ) );

            // Assigning the collection to itself must keep its items and their colours.
            target.Channels = target.Channels;
            AssertInStep( target );
            Assert.Equal( Color.Red.ToArgb(), target.Channels[ 1 ].Color.ToArgb() );
        }
    }

    [Fact]
    public void ChannelColorIsNativeOrKeptInStorageUntilThereIsOne()
    {
        using( var form = new Form() )
        {
            var waterfall = OnForm( form );
            var bound = waterfall.Channels.Add();
            bound.Color = Color.FromArgb( 10, 20, 30 );
            // 30, 20 and 10 are 0x1E, 0x14 and 0x0A, packed with blue high and red low as
            // 0x1E140A.
            Assert.Equal( 0x1E140A, NativeColor( bound.Get_Own_Handle() ) );
            Assert.Equal( Color.FromArgb( 10, 20, 30 ), bound.Color );

            var stored = new MultiWaterfallChannel();
            stored.Color = Color.Blue;
            // A channel that is in no collection has no native item, so the channel must hold the
            // colour itself; Add is then expected to write it to the new native item.
            Assert.Equal( 0, stored.Get_Own_Handle() );
            Assert.Equal( Color.Blue, stored.Color );
            waterfall.Channels.Add( stored );
            Assert.Equal( Access.GetVCLColor( Color.Blue ), NativeColor( stored.Get_Own_Handle() ) );
            // ToArgb is used here because the value now comes back through the native integer and
            // is no longer the named Color.Blue.
            Assert.Equal( Color.Blue.ToArgb(), stored.Color.ToArgb() );
        }
    }

    [Fact]
    public void LevelsLevelLabelAndDataFollowTheChannelsNativeObject()
    {
        using( var form = new Form() )
        {
            var waterfall = OnForm( form );
            var channel = waterfall.Channels.Add();
            var other = waterfall.Channels.Add();

            // Both setters are expected to copy into the target's existing wrapper, not share the
            // other channel's object.
            channel.Levels = other.Levels;
            Assert.NotSame( other.Levels, channel.Levels );
            channel.Levels.LevelLabel = other.Levels.LevelLabel;
            Assert.NotSame( other.Levels.LevelLabel, channel.Levels.LevelLabel );

            // There are two rounds. Each removal frees the channel's native item with its
            // sub-objects, because VCL_CollectionDelete calls Free, which recurses. Each insert
            // makes an item with a new handle, since handles only count up. The second round
            // checks that Levels, LevelLabel and Data follow the channel to its new item every
            // time.
            foreach( int step in new[] { 0, 1 } )
            {
                int handle = channel.Get_Own_Handle();
                Assert.Equal( Sub( handle, "Levels" ), channel.Levels.Get_Own_Handle() );
                Assert.Equal( Sub( Sub( handle, "Levels" ), "LevelLabel" ), channel.Levels.LevelLabel.Get_Own_Handle() );
                Assert.Equal( Sub( handle, "Data" ), channel.Data.Get_Own_Handle() );
                waterfall.Channels.Remove( channel );
                waterfall.Channels.Insert( 0, channel );
                Assert.NotEqual( handle, channel.Get_Own_Handle() );
            }
        }
    }

    [Fact]
    public void ChannelButtonsSetterCopiesAndDataViewIsBound()
    {
        using( var form = new Form() )
        {
            var waterfall = OnForm( form );
            var other = new MultiWaterfall();

            // other is never put on a form. The setter is expected to copy its settings while
            // ChannelButtons stays bound to this waterfall's own sub-object.
            waterfall.ChannelButtons = other.ChannelButtons;
            Assert.NotSame( other.ChannelButtons, waterfall.ChannelButtons );
            Assert.Equal( Sub( waterfall.Get_Own_Handle(), "ChannelButtons" ), waterfall.ChannelButtons.Get_Own_Handle() );
            Assert.Equal( Sub( waterfall.Get_Own_Handle(), "DataView" ), waterfall.DataView.Get_Own_Handle() );
        }
    }

    /// <summary>
    /// The indexer gives each channel's tooltip Z value: with two channels, 0 and 1 give NaN, while
    /// 2 and -1 throw ArgumentOutOfRangeException. No form is used, so the waterfall must have a
    /// native object from its constructor. Handles start at 1, and for handle 0 the Channels lookup
    /// would give 0, whose count lookup throws InvalidOperationException instead.
    /// </summary>
    [Fact]
    public void ToolTipZValueIsGivenForEachChannelOnly()
    {
        using( var waterfall = new MultiWaterfall() )
        {
            waterfall.Channels.Add( 2 );
            Assert.True( double.IsNaN( waterfall[ 0 ] ) );
            Assert.True( double.IsNaN( waterfall[ 1 ] ) );
            Assert.Throws<ArgumentOutOfRangeException>( () => waterfall[ 2 ] );
            Assert.Throws<ArgumentOutOfRangeException>( () => waterfall[ -1 ] );
        }
    }

    [Fact]
    public void PinsAreRegisteredWhileAliveAndDeletedOnRemovalAndDispose()
    {
        // No using block is used here, because the pins are checked after Dispose.
        var waterfall = new MultiWaterfall();
        var kept = waterfall.Channels.Add();
        var removed = new MultiWaterfallChannel();
        waterfall.Channels.Add( removed );
        Assert.True( Registered( waterfall.InputPins ) );
        Assert.True( Registered( kept.InputPin ) );
        Assert.True( Registered( removed.InputPin ) );

        // Removing a channel is expected to delete its input pin from the register while the other
        // pins stay.
        waterfall.Channels.Remove( removed );
        Assert.False( Registered( removed.InputPin ) );
        Assert.True( Registered( kept.InputPin ) );

        waterfall.Dispose();
        Assert.False( Registered( waterfall.InputPins ) );
        Assert.False( Registered( kept.InputPin ) );
    }

    [Fact]
    public void WaterfallMadeLaterKeepsItsSettingsOnAndOffAForm()
    {
        using( var form = new Form() )
        using( var container = new Container() )
        {
            // The IContainer constructor of VclControl only adds the control to the container and
            // opens nothing. The handle is therefore 0, and the settings below must be kept until
            // the control reaches a form.
            var waterfall = new MultiWaterfall( container );
            Assert.Equal( 0, waterfall.Get_Own_Handle() );
            waterfall.BackColor = Color.Navy;
            waterfall.Channels.Add( 2 );
            waterfall.Channels[ 1 ].Color = Color.Red;
            waterfall.Channels.Add( new MultiWaterfallChannel { Color = Color.Lime } );

            // The two rounds show that the settings survive a full trip. On removal,
            // OnParentChanged unregisters the pins, copies the native values back through
            // VCL_PopulateStorage( true ), which zeroes the handle, and then frees the old handle.
            // The next Add opens a new object and fills it again from storage.
            for( int step = 0; step < 2; ++step )
            {
                form.Controls.Add( waterfall );
                int handle = waterfall.Get_Own_Handle();
                Assert.Equal( "TPLMultiWaterfall", Access.Get( handle ).ClassName );
                Assert.Equal( Access.GetVCLColor( Color.Navy ), NativeColor( handle ) );
                Assert.Equal( Color.Navy.ToArgb(), waterfall.BackColor.ToArgb() );
                AssertInStep( waterfall );
                // The first channel's colour was never set, so its native Color is absent and
                // reads 0.
                Assert.Equal( new[] { 0, Access.GetVCLColor( Color.Red ), Access.GetVCLColor( Color.Lime ) },
                              Items( waterfall ).Select( c => NativeColor( c.Get_Own_Handle() ) ) );
                Assert.True( Registered( waterfall.InputPins ) );

                form.Controls.Remove( waterfall );
                Assert.Equal( 0, waterfall.Get_Own_Handle() );
                // Free removed the old handle from the table, so looking it up throws.
                Assert.Throws<InvalidOperationException>( () => Access.Get( handle ) );
                Assert.Equal( Color.Red.ToArgb(), waterfall.Channels[ 1 ].Color.ToArgb() );
                Assert.False( Registered( waterfall.InputPins ) );
            }
        }
    }

    /// <summary>
    /// Each subclass is expected to open its own native class without a form, and the element also
    /// binds its Position and Size sub-objects.
    /// </summary>
    [Fact]
    public void LayerAndElementsOpenTheirOwnNativeClass()
    {
        var made = new MultiWaterfall[] { new MultiWaterfallLayer(), new ExternalMultiWaterfallElement(), new ExternalMultiWaterfallMatrixLayer() };
        var classes = new[] { "TPLMultiWaterfallLayer", "TPLExternalMultiWaterfallElement", "TPLExternalMultiWaterfallMatrixLayer" };
        for( int i = 0; i < made.Length; ++i )
        {
            int handle = made[ i ].Get_Own_Handle();
            Assert.Equal( classes[ i ], Access.Get( handle ).ClassName );
            made[ i ].Channels.Add().Color = Color.Red;
            AssertInStep( made[ i ] );
            Assert.Equal( Access.GetVCLColor( Color.Red ), NativeColor( made[ i ].Channels[ 0 ].Get_Own_Handle() ) );
            var element = made[ i ] as ExternalMultiWaterfallElement;
            if( element != null )
            {
                Assert.Equal( Sub( handle, "Position" ), element.Position.Get_Own_Handle() );
                Assert.Equal( Sub( handle, "Size" ), element.Size.Get_Own_Handle() );
            }
            made[ i ].Dispose();
        }

        // OpenVcl calls Access.Open, which throws InvalidOperationException for a class name that
        // was never loaded.
        Assert.Throws<InvalidOperationException>( () => new NeverLoaded() );
    }

    /// <summary>
    /// base( 0 ) opens nothing, and with CreateNow true and the handle 0, OpenVcl goes on to
    /// Access.Open.
    /// </summary>
    class NeverLoaded : Vcl.VclControl
    {
        public NeverLoaded() : base( 0 )
        {
            OpenVcl( "TPLNeverLoaded", false, true );
        }
    }

    /// <summary>
    /// Makes the protected CollectionEditor members CreateInstance, CreateCollectionItemType and
    /// SetItems callable, so the test can run the edits that a designer's collection dialog would
    /// apply.
    /// </summary>
    class ChannelsEditor : MultiWaterfallChannelsCollectionEditor
    {
        public ChannelsEditor() : base( typeof( MultiWaterfallChannels ) ) { }

        public object NewItem() => CreateInstance( CreateCollectionItemType() );

        public void Apply( object collection, object[] items ) => SetItems( collection, items );
    }

    [Fact]
    public void DesignTimeEditorEditsReachTheNativeListAndAttributesResolve()
    {
        using( var form = new Form() )
        {
            var waterfall = OnForm( form );
            // These four checks show that the attributes on the waterfall and its ChannelButtons
            // property resolve to these editor, designer and converter types through
            // TypeDescriptor.
            Assert.IsType<MultiWaterfallChannelsCollectionEditor>( TypeDescriptor.GetEditor( waterfall.Channels, typeof( UITypeEditor ) ) );
            Assert.IsType<Ixvotix.Design.PlotLab.LocalControlDesigner>( TypeDescriptor.CreateDesigner( waterfall, typeof( IDesigner ) ) );
            Assert.IsType<Vcl.VCLCopmonentConverter>( TypeDescriptor.GetConverter( waterfall ) );
            Assert.IsType<Ixvotix.Design.PlotLab.LocalPropertyEditor>( TypeDescriptor.GetProperties( waterfall )[ "ChannelButtons" ].GetEditor( typeof( UITypeEditor ) ) );

            waterfall.Channels.Add( 2 );
            waterfall.Channels[ 0 ].Color = Color.Red;
            var editor = new ChannelsEditor();
            var item = Assert.IsType<MultiWaterfallChannel>( editor.NewItem() );
            item.Color = Color.Lime;
            // The edited list holds the new item first and the old first channel second. The old
            // second channel is dropped, and the native colours are expected as Lime then Red.
            editor.Apply( waterfall.Channels, new object[] { item, waterfall.Channels[ 0 ] } );

            AssertInStep( waterfall );
            Assert.Equal( new[] { Access.GetVCLColor( Color.Lime ), Access.GetVCLColor( Color.Red ) },
                          Items( waterfall ).Select( c => NativeColor( c.Get_Own_Handle() ) ) );
        }
    }

    [Fact]
    public void DisposeFreesTheNativeObjects()
    {
        var waterfall = new MultiWaterfall();
        var channel = waterfall.Channels.Add();
        // These handles are the waterfall, its Channels sub-object, a channel item and that item's
        // Data sub-object. Reading Data here makes sure that sub-object exists before Dispose.
        int[] handles = { waterfall.Get_Own_Handle(), waterfall.Channels.Get_Own_Handle(), channel.Get_Own_Handle(), channel.Data.Get_Own_Handle() };

        // VclControl.Dispose frees the waterfall's handle, and Access.Free recurses through
        // sub-objects and items, so all four handles are gone afterwards; the pins are expected to
        // be deleted as well.
        waterfall.Dispose();
        foreach( int handle in handles )
            Assert.Throws<InvalidOperationException>( () => Access.Get( handle ) );
        Assert.False( Registered( waterfall.InputPins ) );
        Assert.False( Registered( channel.InputPin ) );
    }
}
