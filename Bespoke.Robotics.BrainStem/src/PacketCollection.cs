/*
 * Wraps an ArrayList to give a list that takes its elements typed as Packet, plus lookups by
 * command code. Storage, ordering and synchronization all come from the inner list, which Count,
 * IsSynchronized, SyncRoot and the removal methods pass straight through.
 */
using System;
using System.Collections;

namespace Bespoke.Robotics.BrainStem
{
	public class PacketCollection : ICollection
	{
		private ArrayList mArrayList;

		public Packet this[ int index ]
		{
			get
			{
				return ( Packet )mArrayList[ index ];
			} // get

			set
			{
				mArrayList[ index ] = value;
			} // set
		} // this

		public int Count
		{
			get
			{
				return this.mArrayList.Count;
			} // get
		} // Count

		public bool IsSynchronized
		{
			get
			{
				return this.mArrayList.IsSynchronized;
			} // get
		} // IsSynchronized

		public object SyncRoot
		{
			get
			{
				return this.mArrayList.SyncRoot;
			} // get
		} // SyncRoot

		public PacketCollection()
		{
			mArrayList = new ArrayList();
		} // PacketCollection

        /// <summary>
        /// Adds the packets in array order; a null array throws from the foreach.
        /// </summary>
        public PacketCollection( Packet[] packetArray )
            : this()
        {
            foreach( Packet packet in packetArray )
            {
                this.Add( packet );
            } // foreach
        } // PacketCollection

		public int Add( Packet packet )
		{
			return mArrayList.Add( packet );
		} // Add

		public void Clear()
		{
			mArrayList.Clear();
		} // Clear

		public bool Contains( Packet packet )
		{
			return mArrayList.Contains( packet );
		} // Contains

		public void CopyTo( Array array, int arrayIndex )
		{
			mArrayList.CopyTo( array, arrayIndex );
		} // CopyTo

		public IEnumerator GetEnumerator()
		{
			return mArrayList.GetEnumerator();
		} // GetEnumerator

		public int IndexOf( Packet packet )
		{
			return mArrayList.IndexOf( packet );
		} // IndexOf

		/// <summary>
		/// Returns the index of the first packet with this command code, or -1 if none has it. For
		/// the codes Reset, DigitalIo, Reset, looking up Reset gives 0.
		/// </summary>
		public int IndexOf( Packet.CommandCodeType commandCode )
		{
			int index = -1;

			for( int i = 0 ; i < mArrayList.Count ; i++ )
			{
				if( ( this[ i ].CommandCode ) == commandCode )
				{
					index = i;
					break;
				} // if
			} // for

			return index;
		} // IndexOf

		public int LastIndexOf( Packet packet )
		{
			return mArrayList.LastIndexOf( packet );
		} // LastIndexOf

		/// <summary>
		/// Scans the whole list and keeps the latest match, so the same codes Reset, DigitalIo,
		/// Reset give 2; the result is -1 when nothing matches.
		/// </summary>
		public int LastIndexOf( Packet.CommandCodeType commandCode )
		{
			int index = -1;

			for( int i = 0 ; i < mArrayList.Count ; i++ )
			{
				if( ( this[ i ].CommandCode ) == commandCode )
				{
					index = i;
				} // if
			} // for

			return index;
		} // LastIndexOf

		public void Remove( Packet packet )
		{
			mArrayList.Remove( packet );
		} // Remove

		public void RemoveAt( int index )
		{
			mArrayList.RemoveAt( index );
		} // RemoveAt
	} // PacketCollection

} // Bespoke.Robotics.BrainStem
