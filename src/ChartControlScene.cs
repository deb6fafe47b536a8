/*
 * Draws a chart control's whole scene through a GL device. It draws the background first, then the
 * watermarks of the false pass in 2D, then each chart in 3D. A second 2D orthographic pass follows
 * with chart texts, legends, the watermarks of the true pass, labels and finally the background
 * frame. The owning control is reached by converting the rebindable parent, so a parent must be
 * set before OnRender runs. A flag shared by the constructor, Refresh and OnRender makes auto
 * legends get rebuilt only on the first render after construction or a refresh. Bar and point
 * styles are also mapped to primitives held by the base device.
 */
using Xceed.Chart.Utilities;
using Xceed.Chart.GLCore;
using Xceed.Chart.Standard;
using Microsoft.Win32;
using System.Windows.Forms;
using System.ComponentModel;


namespace Xceed.Chart.Core
{
  // ----------------------------------------------------------
  // Classe ChartControlScene
  // ----------------------------------------------------------
  [EditorBrowsable( EditorBrowsableState.Never )]
    public class ChartControlScene : GLDevice, IRebindable
  {
    /// <summary>
    /// Set by UpdateBackpointers or SetParent; GetControl converts it on every render, so it must
    /// not be null when OnRender runs.
    /// </summary>
    protected IRebindableParent m_Parent = null;

	  /// <summary>
	  /// One orthographic 2D camera, without jittering, shared by every 2D step of OnRender.
	  /// </summary>
	  protected GLCamera m_OrthoCamera;
    /// <summary>
    /// True when the next OnRender must clear and repopulate the auto legends; OnRender resets it
    /// at its end.
    /// </summary>
    private bool m_bUpdateAutoLegendItems;

    // IRebindable's methods
    #region IRebindable's methods

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void UpdateBackpointers( IRebindableParent parent )
    {
      m_Parent = parent;
      // The parent is stored first, then a ReflectorReplicator updates back-pointers starting from
      // this object.
      ReflectorReplicator replicator = new ReflectorReplicator();
      replicator.UpdateBackpointers( this, parent );
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void ClearBackpointers()
    {
      // Unlike SetParent, this method never assigns m_Parent itself; clearing is left to the
      // replicator call.
      ReflectorReplicator replicator = new ReflectorReplicator();
      replicator.ClearBackpointers( this );
    }

    /// <summary>
    /// Called from the constructor, so an override in a derived class runs before that class's own
    /// constructor body.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void CreateNonSerializedObjects()
    {
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual IRebindableParent GetParent()
    {
      return m_Parent;
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void SetParent( IRebindableParent parent )
    {
      m_Parent = parent;
    }
    #endregion


    // ----------------------------------------------------------
    // Constructeur ChartControlScene 
    // ----------------------------------------------------------
    internal ChartControlScene( )
    {
      m_OrthoCamera = new GLCamera( );
      m_OrthoCamera.Projection = GLProjectionType.GLProjectionOrthographic2D;
      m_OrthoCamera.UseJittering = false;

      // Starting true makes the very first render populate the legends.
      m_bUpdateAutoLegendItems = true;

      CreateNonSerializedObjects(); 
    }


    // ----------------------------------------------------------
    internal GLAxisParallelPrimitive GetPrimitiveFromBarStyle( BarStyle style )
    {
      // Ellipsoid maps to the Sphere primitive; any style not listed falls back to Bar, so the
      // result is never null here.
      switch( style )
      {
        case ( BarStyle.Bar ):
          return this.Bar;

        case ( BarStyle.Cylinder ):
          return this.Cylinder;

        case ( BarStyle.Cone ):
          return this.Cone;

        case ( BarStyle.InvertedCone ):
          return this.InvertedCone;

        case ( BarStyle.Pyramid ):
          return this.Pyramid;

        case ( BarStyle.InvertedPyramid ):
          return this.InvertedPyramid;

        case ( BarStyle.Ellipsoid ):
          return this.Sphere;

        case ( BarStyle.SmoothEdgeBar ):
          return this.SmoothEdgeBar;

        case ( BarStyle.CutEdgeBar ):
          return this.CutEdgeBar;
      }
      return this.Bar;
    }


    // ----------------------------------------------------------
    internal GLAxisParallelPrimitive GetPrimitiveFromPointStyle( PointStyle style )
    {
      // Unlike the bar mapping, an unlisted style yields null, so callers must handle a missing
      // primitive.
      switch( style )
      {
        case ( PointStyle.Bar ):
          return this.Bar;

        case ( PointStyle.Cylinder ):
          return this.Cylinder;

        case ( PointStyle.Cone ):
          return this.Cone;

        case ( PointStyle.InvertedCone ):
          return this.InvertedCone;

        case ( PointStyle.Pyramid ):
          return this.Pyramid;

        case ( PointStyle.InvertedPyramid ):
          return this.InvertedPyramid;

        case ( PointStyle.Sphere ):
          return this.Sphere;

        case ( PointStyle.Ellipse ):
          return this.Ellipse;

        case ( PointStyle.Cross ):
          return this.Cross;

        case ( PointStyle.DiagonalCross ):
          return this.DiagonalCross;

        case ( PointStyle.Star ):
          return this.Star;
      }
      return null;
    }


    // ----------------------------------------------------------
    public new void Refresh()
    {
      // Because this hides GLDevice.Refresh with new rather than overriding it, a call made
      // through a GLDevice reference skips this flag, and the legends are not repopulated.
      m_bUpdateAutoLegendItems = true;
      base.Refresh();
    }


    // ----------------------------------------------------------
    public override void OnRender()
    {
      ChartControlBase c = GetControl();

      // The background is drawn first, so every later step draws over it.
      c.m_Background.Render( this );

      // Render 2D Stuff
      m_OrthoCamera.Activate();
      Activate2DRendering();
      c.m_Watermarks.Render( this, false );
      Deactivate2DRendering();

      // Render 3D Stuff
      foreach( Chart l_chart in c.m_Charts )
      {
        // Every chart gets its 3D render here; only the text pass below checks Visible.
        l_chart.Render( this );
      }

      // On fait le rendu des charts et des legendes ici: 
      // Ceci permet que les Legend.AutoPopulate fonctionnent pour les chart positionne
      // avant!!!
      // Render texts and Legends
      m_OrthoCamera.Activate();
      Activate2DRendering();
      // Texts and legend items are produced only after all charts are drawn in 3D, so legends can
      // collect items from every chart, including ones positioned earlier.
      if( m_bUpdateAutoLegendItems==true )
      {
        // Old items are removed first so repopulation does not add them twice.
        c.m_Legends.ClearItemsFromAutoLegends();
        foreach( Chart l_chart in c.m_Charts )
        {
          if( l_chart.Visible )
          {
            l_chart.RenderTexts( this );
            l_chart.PopulateLegend();
          }
        }
      }
      else
      {
        // Without a refresh the legend items from the earlier population are kept and only texts
        // are redrawn.
        foreach( Chart l_chart in c.m_Charts )
        {
          if( l_chart.Visible )
            l_chart.RenderTexts( this );
        }
      }

      // Legends are drawn after population, so they show the items just gathered.
      foreach( Legend l_legend in c.m_Legends )
      {
        l_legend.Render( this );
      }

      c.m_Watermarks.Render( this, true );

      // Render Labels
      c.m_Labels.Render( this );

      // Rendering of the background frame
      m_OrthoCamera.UseViewportMargins = false;
      // With margins switched off, the frame covers the whole viewport.
      m_OrthoCamera.Activate();
      c.m_Background.RenderFrame( this );

      // To be able to do "direct" set of X and Y
      m_OrthoCamera.UseViewportMargins = true;
      // Clearing the flag here makes later renders reuse the legend items until Refresh sets it
      // again.
      m_bUpdateAutoLegendItems = false;
      Deactivate2DRendering();
    }


    // ----------------------------------------------------------
    protected ChartControlBase GetControl()
    {
      // Throws if no parent is set, and the cast fails if the conversion does not give a
      // ChartControlBase.
      return (ChartControlBase)m_Parent.ConvertTo( typeof( ChartControlBase ) );
    }

  }
}
