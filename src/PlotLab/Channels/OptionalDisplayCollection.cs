/*
 * Keeps a list of items mirrored, index for index, onto an optional native collection.
 * CollectionBase's insert, remove, set and clear hooks call Bind and Release, which insert or
 * delete the native item at the same index and register or unregister the item's pins. IntAdd adds
 * straight to the inner list instead, wrapping a native item it has already appended. The native
 * handle is either given or read from the container by property name, and VCL_PopulateStorage and
 * VCL_PopulateFromStorage move the items' state into temporary storage and back into a native
 * collection.
 */
using System.Collections;

namespace Ixvotix.PlotLab
{
    // Over a native collection each item is bound to a native item, in the same order; with no native
    // collection yet the items are kept in temporary storage and bound once there is one.
    public abstract class OptionalDisplayCollection<T> : CollectionBase, Vcl.IVclContainer where T : Ixvotix.PlotLab.OptionalDisplayCollectionItem
    {
        private readonly Vcl.IVclContainer m_Container;
        private readonly string m_PropertyName;
        /// <summary>
        /// Zero means no fixed handle; Get_Own_Handle then falls back to the property lookup, or
        /// reports that there is no native collection.
        /// </summary>
        private int m_Handle;

        protected abstract T CreateInstance( Vcl.IVclContainer container, string property_name, T other );

        protected abstract T CreateInstance( int CollectionItem );

        protected abstract T CreateInstance();

        /// <summary>
        /// A fixed handle wins; with none and no property name the result is 0. Otherwise the
        /// handle is read afresh from the container on every call, not cached.
        /// </summary>
        public int Get_Own_Handle()
        {
            if( m_Handle != 0 || m_PropertyName == null )
                return m_Handle;

            return Vcl.Native.Access.VCL_GetObjectProperty( m_Container.Get_Own_Handle(), m_PropertyName );
        }

        public bool Get_Has_Storage()
        {
            return Get_Own_Handle() == 0;
        }

        // The items are bound through the list, not as children.
        public void Add_VCL_Child( Vcl.IVclContainer child )
        {
        }

        public void Remove_VCL_Child( Vcl.IVclContainer child )
        {
        }

        /// <summary>
        /// Binds in list order, so item i gets a native item inserted at index i.
        /// </summary>
        public void VCL_PopulateFromStorage()
        {
            for( int i = 0; i < Count; ++i )
                Bind( i, (T)InnerList[ i ] );
        }

        /// <summary>
        /// With InvalidateHandle the fixed handle is cleared only after every item has saved its
        /// state; a collection reached by property name is still looked up on later calls.
        /// </summary>
        public void VCL_PopulateStorage( bool InvalidateHandle )
        {
            foreach( T AItem in InnerList )
                AItem.VCL_PopulateStorage( InvalidateHandle );

            if( InvalidateHandle )
                m_Handle = 0;
        }

        public virtual void VCL_DestroyIntStorge()
        {
            foreach( T AItem in InnerList )
                AItem.VCL_DestroyIntStorge();
        }

        /// <summary>
        /// With a native collection the item gets a new native item at the same index, is updated,
        /// then fills it from its storage. Pins are registered either way.
        /// </summary>
        private void Bind( int index, T item )
        {
            int AHandle = Get_Own_Handle();
            if( AHandle != 0 )
            {
                item.Set_VCL_Handle( Vcl.Native.Access.VCL_CollectionInsert( AHandle, index ) );
                item.VCLUpdate();
                item.VCL_PopulateFromStorage();
            }

            item._VCL_RegisterPins();
        }

        /// <summary>
        /// Pins are unregistered even with no native collection. The item saves its state and drops
        /// its handle before the native item is deleted, so its values outlive the deletion.
        /// </summary>
        private void Release( int index, T item )
        {
            item._VCL_UnRegisterPins();
            int AHandle = Get_Own_Handle();
            if( AHandle == 0 )
                return;

            item.VCL_PopulateStorage( true );
            Vcl.Native.Access.VCL_CollectionDelete( AHandle, index );
        }

        protected override void OnInsertComplete( int index, object value )
        {
            Bind( index, (T)value );
        }

        protected override void OnRemoveComplete( int index, object value )
        {
            Release( index, (T)value );
        }

        /// <summary>
        /// Release deletes the old native item at index first, then Bind inserts the new one at
        /// that same index, keeping both lists aligned.
        /// </summary>
        protected override void OnSetComplete( int index, object oldValue, object newValue )
        {
            Release( index, (T)oldValue );
            Bind( index, (T)newValue );
        }

        protected override void OnClear()
        {
            // Runs from the last item down so each native delete hits the right index: with three
            // items the deletes run at 2, 1, 0, whereas going upward the delete at 1 would remove
            // the item that was at 2.
            for( int i = Count - 1; i >= 0; --i )
                Release( i, (T)InnerList[ i ] );
        }

        protected T GetItem( int index )
        {
            return (T)List[ index ];
        }

        protected void SetItem( int index, T value )
        {
            List[ index ] = value;
        }

        /// <summary>
        /// Adds through InnerList, which skips the CollectionBase hooks and so Bind: the native
        /// item is appended at Count and wrapped, or with no native collection the item starts in
        /// storage.
        /// </summary>
        protected T IntAdd()
        {
            int AHandle = Get_Own_Handle();
            T AResult = ( AHandle != 0 ) ? CreateInstance( Vcl.Native.Access.VCL_CollectionInsert( AHandle, Count ) ) : CreateInstance();
            InnerList.Add( AResult );
            return AResult;
        }

        protected void Insert( int index, T value )
        {
            List.Insert( index, value );
        }

        protected void Add( T value )
        {
            List.Add( value );
        }

        protected T Add()
        {
            return IntAdd();
        }

        /// <summary>
        /// A count of zero or less adds nothing.
        /// </summary>
        public virtual void Add( int count )
        {
            for( int i = 0; i < count; ++i )
                IntAdd();
        }

        /// <summary>
        /// Each item goes through List, so each is bound in turn at the end.
        /// </summary>
        protected void AddRange( T[] value )
        {
            foreach( T AItem in value )
                List.Add( AItem );
        }

        protected void Remove( int index )
        {
            List.RemoveAt( index );
        }

        protected void Remove( T value )
        {
            List.Remove( value );
        }

        /// <summary>
        /// Disposes each item but leaves them in the list.
        /// </summary>
        public void Dispose()
        {
            foreach( T AItem in InnerList )
                AItem.Dispose();
        }

        // A copy (other given) is made in storage, then replaces the items of the native collection;
        // otherwise the items that the native collection holds are wrapped.
        private OptionalDisplayCollection( Vcl.IVclContainer container, string property_name, int handle, OptionalDisplayCollection<T> other, bool copy )
        {
            // The copies are made before the fields are set and go into InnerList directly, so
            // Bind has not run for them yet.
            if( copy && other != null )
                foreach( T AItem in other )
                    InnerList.Add( CreateInstance( this, property_name, AItem ) );

            m_Container = container;
            m_PropertyName = property_name;
            m_Handle = handle;
            if( container != null )
                container.Add_VCL_Child( this );

            // With no native collection, any copies simply stay in storage.
            int AHandle = Get_Own_Handle();
            if( AHandle == 0 )
                return;

            if( copy )
            {
                // Deletes from the front until the native count is 0; when copy is set but other
                // is null, the native collection is left empty.
                while( Vcl.Native.Access.VCL_CollectionCount( AHandle ) > 0 )
                    Vcl.Native.Access.VCL_CollectionDelete( AHandle, 0 );

                VCL_PopulateFromStorage();
            }
            else
                for( int i = 0; i < Vcl.Native.Access.VCL_CollectionCount( AHandle ); ++i )
                    InnerList.Add( CreateInstance( Vcl.Native.Access.VCL_CollectionItem( AHandle, i ) ) );
        }

        /// <summary>
        /// Wraps an existing native collection, with no container and no property name.
        /// </summary>
        protected OptionalDisplayCollection( int handle )
            : this( null, null, handle, null, false )
        {
        }

        protected OptionalDisplayCollection( Vcl.IVclContainer container, int handle, OptionalDisplayCollection<T> other )
            : this( container, null, handle, other, true )
        {
        }

        protected OptionalDisplayCollection( Vcl.IVclContainer container, int handle )
            : this( container, null, handle, null, false )
        {
        }

        protected OptionalDisplayCollection( Vcl.IVclContainer container, string property_name, OptionalDisplayCollection<T> other )
            : this( container, property_name, 0, other, true )
        {
        }

        protected OptionalDisplayCollection( Vcl.IVclContainer container, string property_name )
            : this( container, property_name, 0, null, false )
        {
        }

        protected OptionalDisplayCollection( Vcl.IVclContainer container )
            : this( container, null, 0, null, false )
        {
        }

        /// <summary>
        /// Leaves every field empty, so Get_Own_Handle returns 0 and items stay in storage.
        /// </summary>
        protected OptionalDisplayCollection()
        {
        }
    }
}
