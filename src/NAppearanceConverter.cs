/*
 * Serves as a property-grid converter that lets an object expand into its browsable properties.
 * Any property in the "Data Series" category is left out.
 */
using Xceed.Chart.Utilities;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.Chart.Core
{
  // ----------------------------------------------------------
  // NAppearanceConverter class
  // ----------------------------------------------------------
  [EditorBrowsable( EditorBrowsableState.Never )]
  internal class NAppearanceConverter : ExpandableObjectConverter
  {

    // ----------------------------------------------------------
    // Constructor
    // ----------------------------------------------------------
    public NAppearanceConverter( )
    {
    }


    // ----------------------------------------------------------
    public override bool GetPropertiesSupported( ITypeDescriptorContext context )
    {
      // Always true, so the grid asks GetProperties for the expanded list.
      return true;
    }


    // ----------------------------------------------------------
    public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, Object value, Attribute[] attributes )
    {
      // Without a context or a value, no property list is returned.
      if( context == null || value == null )
        return null;

      // Only properties marked Browsable(true) are considered.
      PropertyDescriptorCollection pdcBase = TypeDescriptor.GetProperties( value, new Attribute[] { BrowsableAttribute.Yes } );
      PropertyDescriptorCollection pdcDerived = new PropertyDescriptorCollection( null );
      for ( int i = 0; i < pdcBase.Count; i++ )
      {
        try
        {
          PropertyDescriptor pd = pdcBase[ i ];

          // CategoryAttribute equality compares the category text, so any property whose category
          // is "Data Series" is dropped.
          if ( pd.Attributes.Contains( new CategoryAttribute( "Data Series" ) ) == false )
            pdcDerived.Add( pd );
        }
        catch ( Exception e )
        {
          // A property that throws is reported in a message box and skipped, and the loop goes on
          // with the next one.
          MessageBox.Show( e.Message );
        }
      }

      return pdcDerived;
 
    }
  }
}
