/*
 * Typed collection of multi-waterfall channels built on OptionalDisplayCollection. The three
 * CreateInstance overrides produce items through the matching MultiWaterfallChannel constructor:
 * from a container, property name and source item; from a native item handle; or with no
 * arguments. The remaining members forward to base methods with MultiWaterfallChannel in their
 * signatures. The constructors pass their arguments straight to the base.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

namespace Ixvotix.PlotLab
{
	[Editor(typeof(Ixvotix.PlotLab.MultiWaterfallChannelsCollectionEditor), typeof(UITypeEditor))]
    public class MultiWaterfallChannels : OptionalDisplayCollection<Ixvotix.PlotLab.MultiWaterfallChannel>
    {
        /// <summary>
        /// other may be null; then the new channel returns before creating its pin, Levels and
        /// Data.
        /// </summary>
        protected override Ixvotix.PlotLab.MultiWaterfallChannel CreateInstance( Vcl.IVclContainer container, string property_name, Ixvotix.PlotLab.MultiWaterfallChannel other )
        {
            return new Ixvotix.PlotLab.MultiWaterfallChannel( container, property_name, other );
        }

        /// <summary>
        /// The int is passed on as the channel's native handle, so the item wraps an existing
        /// native object and has no storage.
        /// </summary>
        protected override Ixvotix.PlotLab.MultiWaterfallChannel CreateInstance( int CollectionItem )
        {
            return new Ixvotix.PlotLab.MultiWaterfallChannel( CollectionItem );
        }

        /// <summary>
        /// A channel built this way always starts with its own storage for Color.
        /// </summary>
        protected override Ixvotix.PlotLab.MultiWaterfallChannel CreateInstance()
        {
            return new Ixvotix.PlotLab.MultiWaterfallChannel();
        }

        /// <summary>
        /// new hides the base indexer so callers get a typed item. Reads go through GetItem and
        /// writes through SetItem.
        /// </summary>
        public new Ixvotix.PlotLab.MultiWaterfallChannel this[int index]
        {
            get { return base.GetItem( index ); }
            set { base.SetItem( index, value ); }
        }

        /// <summary>
        /// Being internal, this typed add is callable only from inside the same assembly.
        /// </summary>
        internal new Ixvotix.PlotLab.MultiWaterfallChannel IntAdd()
        {
            return base.IntAdd();
        }
        public void Insert( int index, Ixvotix.PlotLab.MultiWaterfallChannel value )
        {
            base.Insert( index, value );
        }

        public void Add( Ixvotix.PlotLab.MultiWaterfallChannel value )
        {
            base.Add( value );
        }

        public new Ixvotix.PlotLab.MultiWaterfallChannel Add()
        {
            return base.Add();
        }

        public override void Add( int count )
        {
            base.Add( count );
        }

        public void AddRange( Ixvotix.PlotLab.MultiWaterfallChannel[] value )
        {
            base.AddRange( value );
        }

        public void Remove( int index )
        {
            base.Remove( index );
        }

        public void Remove( Ixvotix.PlotLab.MultiWaterfallChannel value )
        {
            base.Remove( value );
        }

        /// <summary>
        /// Searches the base List directly rather than through a base helper method.
        /// </summary>
        public int IndexOf( Ixvotix.PlotLab.MultiWaterfallChannel value )
        {
            return List.IndexOf( value );
        }

        /// <summary>
        /// Adds nothing to the base step; the channels' own storage is dropped only through their
        /// own overrides.
        /// </summary>
        public override void VCL_DestroyIntStorge()
        {
            base.VCL_DestroyIntStorge();
        }

        public MultiWaterfallChannels( int handle )
            : base(handle)
        {
        }

        public MultiWaterfallChannels( Vcl.IVclContainer container, int handle, Ixvotix.PlotLab.MultiWaterfallChannels other )
            : base(container, handle, other)
        {
        }

        public MultiWaterfallChannels( Vcl.IVclContainer container, int handle )
            : base(container, handle)
        {
        }

        public MultiWaterfallChannels( Vcl.IVclContainer container, string property_name, Ixvotix.PlotLab.MultiWaterfallChannels other )
            : base(container, property_name, other)
        {
        }

        public MultiWaterfallChannels( Vcl.IVclContainer container, string property_name )
            : base(container, property_name)
        {
        }

        public MultiWaterfallChannels( Vcl.IVclContainer container )
            : base(container)
        {
        }

        public MultiWaterfallChannels()
        {
        }
    }
}
