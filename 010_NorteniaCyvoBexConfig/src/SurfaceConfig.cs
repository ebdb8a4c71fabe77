/*
 * Keeps surface editing settings as user-scoped integers with defaults, each backed by its own
 * IntConfigProperty field. The constructor passes the settings source to AbstractConfig and lists
 * every field in Properties. Each public property reads or writes its field's Value. When a
 * setting is added, the interface member, field, array entry and key name must all be added
 * together.
 */
using Nortenia.Commons.Config;

namespace Nortenia.CyvoBex.Config
{
   public interface ISurfaceConfig : IConfigSet
   {
      int CharacterTokenAutoPogThreshold { get; set; }
      int ObjectMinSize { get; set; }
      int ResizeRegionThickness { get; set; }
      int MinMoveForZOrderChange { get; set; }
      int DefaultPenWidth { get; set; }
      int DefaultPenHeight { get; set; }
      int DefaultBrushWidth { get; set; }
      int DefaultBrushHeight { get; set; }
      int DefaultRotateObjectIncrement { get; set; }
      int DefaultGamePieceSize { get; set; }
   }

   public class SurfaceConfig : AbstractConfig, ISurfaceConfig
   {
      /// <summary>
      /// Section name the settings are keyed under. Each field repeats this text instead of using
      /// the constant, so a rename must change every occurrence.
      /// </summary>
      public const string SectionName = "Surfaces";

      /// <summary>
      /// Each field takes section, key, scope and default. ObjectMinSize defaults to 12 and the
      /// auto-pog threshold on the next line to 0.
      /// </summary>
      private readonly IntConfigProperty m_objectMinSize = new IntConfigProperty("Surfaces", "ObjectMinSize", ConfigScope.User, 12);
      private readonly IntConfigProperty m_characterTokenAutoPogThreshold = new IntConfigProperty("Surfaces", "CharacterTokenAutoPogThreshold", ConfigScope.User, 0);
      private readonly IntConfigProperty m_resizeRegionThickness = new IntConfigProperty("Surfaces", "ResizeRegionThickness", ConfigScope.User, 10);
      private readonly IntConfigProperty m_minMoveForZOrderChange = new IntConfigProperty("Surfaces", "MinMoveForZOrderChange", ConfigScope.User, 1);
      /// <summary>
      /// Pen defaults to 2 by 2 and brush to 20 by 20. Width and height are separate keys, so the
      /// two can be set to unequal values.
      /// </summary>
      private readonly IntConfigProperty m_defaultPenWidth = new IntConfigProperty("Surfaces", "DefaultPenWidth", ConfigScope.User, 2);
      private readonly IntConfigProperty m_defaultPenHeight = new IntConfigProperty("Surfaces", "DefaultPenHeight", ConfigScope.User, 2);
      private readonly IntConfigProperty m_defaultBrushWidth = new IntConfigProperty("Surfaces", "DefaultBrushWidth", ConfigScope.User, 20);
      private readonly IntConfigProperty m_defaultBrushHeight = new IntConfigProperty("Surfaces", "DefaultBrushHeight", ConfigScope.User, 20);
      /// <summary>
      /// The rotate increment defaults to 45 and the game piece size on the next line to 64. This
      /// class enforces no bounds on either.
      /// </summary>
      private readonly IntConfigProperty m_defaultRotateObjectIncrement = new IntConfigProperty("Surfaces", "DefaultRotateObjectIncrement", ConfigScope.User, 45);
      private readonly IntConfigProperty m_defaultGamePieceSize = new IntConfigProperty("Surfaces", "DefaultGamePieceSize", ConfigScope.User, 64); 

      public SurfaceConfig( ISettingsSource settingsSource )
         : base( settingsSource )
      {
         // Properties gives the base class these ten fields. A field left out of this array is
         // left out of everything AbstractConfig does through Properties.
         Properties = new IConfigProperty[]
         {
            m_objectMinSize,
            m_characterTokenAutoPogThreshold,
            m_resizeRegionThickness,
            m_minMoveForZOrderChange,
            m_defaultPenWidth,
            m_defaultPenHeight,
            m_defaultBrushWidth,
            m_defaultBrushHeight,
            m_defaultRotateObjectIncrement,
            m_defaultGamePieceSize
         };
      }

      /// <summary>
      /// Every property below only forwards to its field's Value with no range check, so zero or
      /// negative values are passed to the field unchanged.
      /// </summary>
      public int CharacterTokenAutoPogThreshold
      {
         get
         {
            return m_characterTokenAutoPogThreshold.Value;
         }
         set
         {
            m_characterTokenAutoPogThreshold.Value = value;
         }
      }
      public int ObjectMinSize
      {
         get
         {
            return m_objectMinSize.Value;
         }
         set
         {
            m_objectMinSize.Value = value;
         }
      }
      public int ResizeRegionThickness
      {
         get
         {
            return m_resizeRegionThickness.Value;
         }
         set
         {
            m_resizeRegionThickness.Value = value;
         }
      }
      public int MinMoveForZOrderChange
      {
         get
         {
            return m_minMoveForZOrderChange.Value;
         }
         set
         {
            m_minMoveForZOrderChange.Value = value;
         }
      }
      public int DefaultPenWidth
      {
         get
         {
            return m_defaultPenWidth.Value;
         }
         set
         {
            m_defaultPenWidth.Value = value;
         }
      }
      public int DefaultPenHeight
      {
         get
         {
            return m_defaultPenHeight.Value;
         }
         set
         {
            m_defaultPenHeight.Value = value;
         }
      }
      public int DefaultBrushWidth
      {
         get
         {
            return m_defaultBrushWidth.Value;
         }
         set
         {
            m_defaultBrushWidth.Value = value;
         }
      }
      public int DefaultBrushHeight
      {
         get
         {
            return m_defaultBrushHeight.Value;
         }
         set
         {
            m_defaultBrushHeight.Value = value;
         }
      }
      public int DefaultRotateObjectIncrement
      {
         get
         {
            return m_defaultRotateObjectIncrement.Value;
         }
         set
         {
            m_defaultRotateObjectIncrement.Value = value;
         }
      }
      public int DefaultGamePieceSize
      {
         get
         {
            return m_defaultGamePieceSize.Value;
         }
         set
         {
            m_defaultGamePieceSize.Value = value;
         }
      }
   }
}
