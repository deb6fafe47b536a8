using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Xceed.Chart.Utilities
{
	/// <summary>
	/// Walks the instance fields of the library's own classes, leaving out [NonSerialized] ones
	/// (the back-pointers) and those of framework base classes such as Control.
	/// </summary>
	internal class ReflectorReplicator
	{
		public void UpdateBackpointers( object obj, IRebindableParent parent )
		{
			IRebindableParent childParent = ( obj is IRebindableParent ) ? (IRebindableParent)obj : parent;
			foreach( object child in GetChildren( obj ) )
				( (IRebindable)child ).UpdateBackpointers( childParent );
		}

		public void ClearBackpointers( object obj )
		{
			foreach( object child in GetChildren( obj ) )
				( (IRebindable)child ).ClearBackpointers();
		}

		/// <summary>
		/// A new object of the same class with the fields copied: values and strings as they are,
		/// lists into new lists of replicated items, the library's objects replicated in turn.
		/// [NonSerialized] fields stay as the constructor left them.
		/// </summary>
		public object Replicate( object obj )
		{
			if( obj == null || obj is string || obj.GetType().IsValueType )
				return obj;

			Type type = obj.GetType();
			if( obj is IList )
			{
				IList listCopy = (IList)Activator.CreateInstance( type, true );
				foreach( object item in (IList)obj )
					listCopy.Add( Replicate( item ) );
				return listCopy;
			}
			if( !IsOwnType( type ) )
				return obj;

			object copy = Activator.CreateInstance( type, true );
			foreach( FieldInfo field in GetFields( type ) )
				field.SetValue( copy, Replicate( field.GetValue( obj ) ) );
			return copy;
		}

		static bool IsOwnType( Type type )
		{
			return type.Assembly == typeof( ReflectorReplicator ).Assembly;
		}

		static IEnumerable<FieldInfo> GetFields( Type type )
		{
			for( ; type != null && IsOwnType( type ); type = type.BaseType )
			{
				foreach( FieldInfo field in type.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
				{
					if( !field.IsNotSerialized )
						yield return field;
				}
			}
		}

		/// <summary>
		/// The IRebindable field values of obj and the IRebindable items of its list fields.
		/// </summary>
		static IEnumerable<object> GetChildren( object obj )
		{
			foreach( FieldInfo field in GetFields( obj.GetType() ) )
			{
				object value = field.GetValue( obj );
				if( value is IRebindable )
					yield return value;
				else if( value is IList )
				{
					foreach( object item in (IList)value )
					{
						if( item is IRebindable )
							yield return item;
					}
				}
			}
		}
	}
}
