/*
 * Checks each item put in through Add, Insert or the indexer setter against the element type and
 * throws ArgumentException for any other type. IsInstanceOfType accepts subclasses and gives false
 * for null, so null items are refused too.
 */
using System;
using System.Collections;

namespace Xceed.Chart.Utilities
{
	/// <summary>
	/// An ArrayList that takes only items of the element type given to its constructor.
	/// </summary>
	internal class TypedArrayList : ArrayList
	{
		Type m_ElementType;

		public TypedArrayList( Type elementType )
		{
			m_ElementType = elementType;
		}

		public override int Add( object value )
		{
			CheckType( value );
			return base.Add( value );
		}

		public override void Insert( int index, object value )
		{
			CheckType( value );
			base.Insert( index, value );
		}

		public override object this[ int index ]
		{
			get { return base[ index ]; }
			set
			{
				CheckType( value );
				base[ index ] = value;
			}
		}

		void CheckType( object value )
		{
			if( !m_ElementType.IsInstanceOfType( value ) )
				throw new ArgumentException( "The collection takes only items of type " + m_ElementType.Name );
		}
	}
}
