/*
 * Holds the current surface tool, pen and eraser size, and each setter raises a matching changed
 * event. Only ToolInUse, PenDefinition and EraserSizeString go into JSON, so the eraser size is
 * stored as a culture-invariant string.
 */
using System;
using System.Globalization;
using System.Windows;
using Newtonsoft.Json;
using Nortenia.Commons.EventHandling;

namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
  [JsonObject( MemberSerialization.OptIn )]
  public class DrawingToolsState
  {
    private SurfaceToolEnum m_toolInUse;
    private PenDefinition m_penDefinition;
    private Size m_eraserSize;

    public DrawingToolsState()
    {
      // Defaults: an 8 by 8 eraser, a fresh pen and no tool selected.
      m_eraserSize = new Size( 8, 8 );
      m_penDefinition = new PenDefinition();
      m_toolInUse = SurfaceToolEnum.None;
    }

    [JsonProperty]
    public SurfaceToolEnum ToolInUse
    {
      get { return m_toolInUse; }
      // Fires even when the value is unchanged, as the other setters do.
      set { m_toolInUse = value; EventUtility.FireEvent( ToolInUseChanged, this, EventArgs.Empty ); }
    }

    public event EventHandler ToolInUseChanged;

    [JsonProperty]
    public PenDefinition PenDefinition
    {
      get { return m_penDefinition; }
      set { m_penDefinition = value; EventUtility.FireEvent( PenDefinitionChanged, this, EventArgs.Empty ); }
    }

    public event EventHandler PenDefinitionChanged;

    [JsonProperty]
    public string EraserSizeString
    {
      get { return EraserSize.ToString( CultureInfo.InvariantCulture ); }
      // Size.Parse reads invariant-culture text, matching the getter's format, such as "8,8".
      set { EraserSize = Size.Parse( value ); }
    }

    public Size EraserSize
    {
      get { return m_eraserSize; }
      set { m_eraserSize = value; EventUtility.FireEvent( EraserSizeChanged, this, EventArgs.Empty ); }
    }

    public event EventHandler EraserSizeChanged;
  }
}
