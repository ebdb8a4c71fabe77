/*
 * Shows the game's characters as a left-to-right row of portrait panels and lets the user select,
 * reorder, drag out and open them. SetGameContext seeds a panel for each character already in the
 * game context, then listens for characters added or removed, moving that work onto the UI thread.
 * Each panel is tracked in two places: an ordered list that sets display order and a map keyed by
 * character id that blocks duplicates and finds panels to remove. LayoutPortraitPanels re-places
 * every panel from the list order. Clicking a panel toggles the selection, and OnPaint draws the
 * highlight around the selected panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nortenia.CommonInterfaces.EventHandling;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.Persist;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Domain;
using Nortenia.CyvoBex.Domain.Events;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.UICommon;
using Nortenia.CyvoBex.UICommon.Events;
using Nortenia.Surface;
using Nortenia.WinControls;

namespace Nortenia.CyvoBex.Characters
{
  /// <summary>
  /// Control that displays <see cref="Character">Characters</see> on the Game
  /// Session to each participant, and allows each participant to modify that
  /// characters status and view the <see cref="Character"/>s details.
  /// </summary>
  public class CharacterStatusControlBar : UserControl
    , ICharacterStatusControlBar
  {
    /// <summary>
    /// Passed to the object dispatcher on drag enter and drop so it can tell which kind of target
    /// the drag is over.
    /// </summary>
    public static readonly CyvoBexUXRoleType UXRole = CyvoBexUXRoleType.CharacterStatusBar;
    private const string LogName = "Nortenia.CyvoBex.Characters.CharacterStatusControlBar";
    private static readonly LogHelper m_logger = new LogHelper(LogName);
    private static readonly ValueUtility m_valueUtility = new ValueUtility(m_logger);
    private static readonly TypeUtility m_typeUtility = new TypeUtility(m_logger);

    #region Fields and Inner Structs

    private IGameContext m_gameContext;

    public event EventHandler SelectedChanged;

    /// <summary>
    /// Keyed by Character.Id. Every add and remove updates this map and m_characterPortraitPanels
    /// together, so the two must stay in step.
    /// </summary>
    private readonly Dictionary<string, CharacterPortraitPanel> m_characterIdToControl =  
          new Dictionary<string, CharacterPortraitPanel>();
    /// <summary>
    /// List order is display order: LayoutPortraitPanels places panels in this sequence, and a drop
    /// reorders it.
    /// </summary>
    private readonly List<CharacterPortraitPanel> m_characterPortraitPanels =
          new List<CharacterPortraitPanel>();
    /// <summary>
    /// Null when nothing is selected; it is always compared by reference.
    /// </summary>
    private CharacterPortraitPanel m_selected;

    private Padding m_controlMargin = new Padding(10);
    /// <summary>
    /// Top-left corner where the next panel goes. placeControl moves it right after each placement,
    /// and it is reset to the margin corner before a full layout.
    /// </summary>
    private Point m_nextControlPos;

    /// <summary>
    /// Pen width of the highlight outline; SelectionHighlightThickness below sets how far the glow
    /// box is inflated beyond the panel.
    /// </summary>
    private int m_selectionHighlightOutlineThickness = 5;
    private int m_selectionHighlightCornerRadius = 8;
    private Color m_selectionHighlightColor = Color.Yellow;
    private int m_selectionHighlightThickness = 10;

    private IContainer components = null;
    #endregion Fields and Inner Structs

    #region Construction

    public CharacterStatusControlBar()
    {
      InitializeComponent();
      resetNextControlPosition();
    }

    /// <summary>
    /// Applies the theme first, then subscribes to the context, then seeds panels for existing
    /// characters. A character that arrives both through seeding and through the added event gets
    /// only one panel, because AddCharacterStatus skips ids already present.
    /// </summary>
    public void SetGameContext(IUIThemeController themeController, IGameContext gameContext, Participant localParticipant)
    {
      SetTheme(themeController.CurrentTheme);
      themeController.ThemeChanged += (sender, args) => SetTheme(args.Object);
      m_gameContext = gameContext;
      m_gameContext.DomainObjectAdded += m_gameContext_DomainObjectAdded;
      m_gameContext.DomainObjectRemoved += m_gameContext_DomainObjectRemoved;

      // Removal through the character channel takes the same path as a context removal; an id with
      // no panel is ignored.
      EventChannelBroker.CharacterEventChannel.CharacterRemoved += Current_CharacterRemoved;
      foreach (var character in m_gameContext.FindObjects<Character>())
      {
		    var characterStatus = new CharacterStatus(character);
        AddCharacterStatus(characterStatus);
      }
    }

    /// <summary>
    /// Falls back to the built-in wood texture when there is no theme or the theme has no portrait
    /// texture.
    /// </summary>
    private void SetTheme(UITheme currentTheme)
    {
      if (currentTheme != null && currentTheme.PortraitPanelTexture != null)
      {
        BackgroundImage = currentTheme.PortraitPanelTexture;
      } else
      {
        BackgroundImage = UIResources.texture_da_wood1_darker;
      }
    }

    #region EventHandlers
    
    private void Current_CharacterRemoved(object sender, ObjectEventArgs<Character> e)
    {
      // Drops the panel from the ordering list, the id map and the child controls.
      RemoveCharacterStatus(e.Object.Id);
    }

    private void m_gameContext_DomainObjectRemoved(object sender, DomainObjectEventArgs e)
    {      
      if (e.LogicalType == CyvoBexObjectTypeEnum.Character)
      {
        // The context event may be raised off the UI thread, so panel removal is marshalled.
        // ObjectURI is used as the key, matching the Character.Id keys in m_characterIdToControl.
        ThreadDispatcher.RunOnUIThread(() => RemoveCharacterStatus(e.ObjectURI));
      }
    }

    private void m_gameContext_DomainObjectAdded(object sender, DomainObjectEventArgs e)
    {      
      if (e.LogicalType == CyvoBexObjectTypeEnum.Character)
      {
        // The lookup and the CharacterStatus are built on the raising thread, and only the control
        // work is sent to the UI thread. A missing character is logged and skipped.
        var character = m_gameContext.FindDomainObjectById<Character>(e.ObjectURI);
        if (!m_valueUtility.WarnIfNull(character, "Character on CharacterEventArgs"))
        {
          var cs = new CharacterStatus(character);
          ThreadDispatcher.RunOnUIThread(() => AddCharacterStatus(cs));  
        }
      }
    }

    #endregion

    #endregion Construction
    /// <summary>
    /// Sets the next <see cref="Control"/> position to the top left corner, with
    /// regards to the Control margin.
    /// </summary>
    private void resetNextControlPosition()
    {
      // With the default Padding(10), the first panel goes at (10, 10).
      m_nextControlPos.X = m_controlMargin.Left;
      m_nextControlPos.Y = m_controlMargin.Top;
    }

    #region Properties (5)
    /// <summary>
    /// The margins between individual <see cref="CharacterPortraitPanel"/>s.
    /// </summary>
    [Category("Layout")]
    public Padding ControlMargin
    {
        get { return m_controlMargin; }
        set { m_controlMargin = value; }
    }
    
    [Category("Appearance")]
    public int SelectionHighlightOutlineThickness
    {
      get { return m_selectionHighlightOutlineThickness; }
      set { m_selectionHighlightOutlineThickness = value; }
    }

    [Category("Appearance")]
    public int SelectionHighlightCornerRadius
    {
      get { return m_selectionHighlightCornerRadius; }
      set { m_selectionHighlightCornerRadius = value; }
    }

    [Category("Appearance")]
    public Color SelectionHighlightColor
    {
      get { return m_selectionHighlightColor; }
      set { m_selectionHighlightColor = value; }
    }

    [Category("Appearance")]
    public int SelectionHighlightThickness
    {
      get { return m_selectionHighlightThickness; }
      set { m_selectionHighlightThickness = value; }
    }

    public int CharacterCount
    {
      // Counts child controls. In this class those are the portrait panels added by
      // AddCharacterStatus.
      get { return Controls.Count; }
    }
    
    /// <summary>
    /// The <see cref="CharacterStatus">current, selected character</see>, or <code>null</code> if there is no currently selected character.
    /// </summary>
    public CharacterStatus SelectedCharacterStatus
    {
      get
      {
        if (null == m_selected)
        {
          return null;
        }
        // AddCharacterStatus stores the panel's CharacterStatus in its Tag.
        return m_selected.Tag as CharacterStatus;
      }
    }
    #endregion Properties (5)
    #region Methods
    /// <summary>
    /// Looks up the created <see cref="Control"/> associated with the given <paramref name="characterId"/>, 
    /// and removes it from the Displayed <see cref="ControlCollection">Controls</see>, if it was found.
    /// </summary>
    /// <param name="characterId">the <see cref="Character"/> to lookup and remove</param>
    public void RemoveCharacterStatus(string characterId)
    {
      // An unknown id changes nothing and triggers no relayout.
      if (m_characterIdToControl.ContainsKey(characterId))
      {
        CharacterPortraitPanel found = m_characterIdToControl[characterId];
        m_characterIdToControl.Remove(characterId);
        m_characterPortraitPanels.Remove(found);
        Controls.Remove(found);
        // If the removed panel was selected, the selection is cleared so OnPaint does not
        // highlight a detached panel, and listeners are told.
        if (ReferenceEquals(found, m_selected))
        {
          m_selected = null;
          if (null != SelectedChanged)
          {
            SelectedChanged(this, EventArgs.Empty);
          }
        }
        // Re-places the remaining panels so the gap closes.
        LayoutPortraitPanels();
      }
    }

    /// <summary>
    /// Adds a Character to the current Control, optionally <see cref="Control.Invalidate()">Invalidating</see> and 
    /// <paramref name="doPlace">placing the Control</paramref>.
    /// </summary>
    /// <param name="characterStatus">the new Character to associate with a Control</param>
    /// <param name="doPlace">if <code>true</code>, <see cref="placeControl">Place</see> the newly created Control for display</param>
    /// <param name="doInvalidate">if <code>true</code>, <see cref="Control.Invalidate()">Invalidate</see> the CharacterStatusControlBar</param>
  private CharacterPortraitPanel AddCharacterStatus(CharacterStatus characterStatus, bool doPlace, bool doInvalidate)
  {
    // A duplicate character id returns null without creating anything; DragDrop calls this only
    // after finding no panel for the id.
    if (HasCharacter(characterStatus)) return null;
    var portraitPanel = new CharacterPortraitPanel(characterStatus.Character);
    // The drag data is built when a drag starts, not now, so it reflects the status at that
    // moment.
    DraggableFacet.GetDragDataDelegate getter = () => CreateDragData(characterStatus);
    // Make it draggabble.
    DraggableFacet.Add(portraitPanel, getter, DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Link);

    // Wire up
    portraitPanel.Tag = characterStatus;
    portraitPanel.MouseDown += SelectedPortrait;
    portraitPanel.MouseDoubleClick += ViewCharacterDetails;

    // Bookkeeping
    m_characterPortraitPanels.Add(portraitPanel);
    m_characterIdToControl[characterStatus.Character.Id] = portraitPanel;

    // and make sure it fits the controlbar size.
    ResizeCharacterPortraitPanel(portraitPanel);
    Controls.Add(portraitPanel);
    // Recomputed on every add from the newest panel's minimum plus the margins. For example, a
    // 80x100 minimum with Padding(10) gives 100x120.
    MinimumSize = new Size(portraitPanel.MinimumSize.Width + m_controlMargin.Left + m_controlMargin.Right,
        portraitPanel.MinimumSize.Height + m_controlMargin.Top + m_controlMargin.Bottom);
    
    // Any later size change of a panel triggers a full relayout so neighbours shift.
    portraitPanel.SizeChanged += (e, m) => LayoutPortraitPanels();
    // Position the control ... which causes it to display.
    if (doPlace)
    {
      // After a layout, m_nextControlPos sits just right of the last panel, so the new panel is
      // appended at the right end.
      placeControl(portraitPanel);
    }
    if (doInvalidate)
    {
      // Passing true also invalidates the child panels.
      this.Invalidate(true);
    }
    return portraitPanel;
  }

    private bool HasCharacter(CharacterStatus characterStatus)
    {
      return m_characterIdToControl.ContainsKey(characterStatus.Character.Id);
    }

    /// <summary>
    /// Handler for when the user double-clicks a the CharacterPortraitPanel.  
    /// Should open an editor for the CharacterStatus of that panel.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ViewCharacterDetails(object sender, MouseEventArgs e)
    {
      var panel = m_typeUtility.RequireType<Control>(sender);
      // The sender is the panel that was double-clicked, and its Tag holds the CharacterStatus set
      // when it was added.
      var cs = m_typeUtility.RequireType<CharacterStatus>((panel).Tag);
      EventChannelBroker.CharacterEventChannel.FireRequestedViewCharacter(this, cs.Character);
    }

    #endregion Methods
    #region Attribute Handlers - OnDragEnter, OnDragDrop, OnDragLeave, OnGiveFeedback

    /// <summary>
    /// Puts the same character into several formats so different drop targets can take the status,
    /// the character, its reference, or a new surface token.
    /// </summary>
    private static DataObject CreateDragData(CharacterStatus status)
    {
      var dataObject = new DataObject();
      dataObject.SetData(CharacterStatus.TypeName, status);
      Character character = status.Character;
      dataObject.SetData(Character.TypeName, character);
      dataObject.SetData(typeof(DomainObjectRef).Name, character.Ref);

      // A fresh token object is created for each drag.
      var obj = CharacterTokenSurfaceObject.New(character);
      dataObject.SetData(CharacterTokenSurfaceObject.ObjectTypeId.ToString(), obj);
      return dataObject;
    }
    /// <summary>
    /// Adds a character to the Set of Characters being displayed as a <see cref="CharacterPortraitPanel"/> 
    /// on the Status Bar.
    /// </summary>
    /// <param name="characterStatus">the Character to add</param>
    public void AddCharacterStatus(CharacterStatus characterStatus)
    {
        AddCharacterStatus(characterStatus, true, true);
    }
    /// <summary>
    /// Determines where the given <paramref name="ctrl"/> should be <see cref="Control.Location">placed</see>, and 
    /// sets the Control's location members with the calculated values.
    /// </summary>
    /// <param name="ctrl"></param>
    private void placeControl(Control ctrl )
    {
        // Panels advance horizontally only, and Y never changes. For a 90-wide panel with margins
        // of 10, the next X is the current X plus 100.
        ctrl.Location = m_nextControlPos;
        // Yes, the two directions are purposefully silly. If we extend this to more than a 1:4 ratio from width to height, we'll need to think more.
        m_nextControlPos.Offset(ctrl.Width + Math.Max(m_controlMargin.Left, m_controlMargin.Right), 0);
    }
    #endregion

    #region Event Handlers
    private void SelectedPortrait(object sender, EventArgs e)
    {
      // A sender that is not a portrait panel yields null, which clears any selection.
      var panel = sender as CharacterPortraitPanel;
      // Invert the selected panel/clear selection
      m_selected = ReferenceEquals(panel, m_selected) ? null : panel;
      if (null != SelectedChanged)
      {
        SelectedChanged(this, EventArgs.Empty);
      }
      this.Invalidate(true);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      // The highlight is painted on the bar's own surface behind the child panel, so only the ring
      // around the panel is visible.
      if (null != m_selected)
      {
        var selectedBox = new Rectangle(m_selected.Location, m_selected.Size);
        // For example, a panel at (10,10) of 90x100 with thickness 10 gives a glow box at (0,0) of
        // 110x120.
        selectedBox.Inflate(m_selectionHighlightThickness, m_selectionHighlightThickness);

        using (var borderPath = new System.Drawing.Drawing2D.GraphicsPath())
        {
          e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
          borderPath.AddRectangle(selectedBox);
          using (var brush = new System.Drawing.Drawing2D.PathGradientBrush(borderPath))
          using (var pen = new Pen(m_selectionHighlightColor, m_selectionHighlightOutlineThickness))
          using (var clipPath = RoundedCorners.PathFor(selectedBox, m_selectionHighlightCornerRadius))
          using (var roundRectPath = RoundedCorners.PathFor(new Rectangle(m_selected.Location, m_selected.Size), m_selectionHighlightCornerRadius))
          {
            brush.CenterColor = HighlightColor.FromBase(m_selectionHighlightColor, 75);
            brush.SurroundColors = new[] { HighlightColor.FromBase(m_selectionHighlightColor, 25) };
            brush.FocusScales = new PointF(0.9f, 0.9f);
            // Clips the gradient fill to the rounded outline of the inflated box so its corners
            // are not square.
            e.Graphics.SetClip(clipPath);
            e.Graphics.FillRectangle(brush, selectedBox);
            e.Graphics.ResetClip();

            // Outset alignment draws the outline outside the panel's rounded rectangle rather than
            // over its edge.
            pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Outset;
            e.Graphics.DrawPath(pen, roundRectPath);
          }
        }
      }
    }
    /// <summary>
    /// Handles the Size changed and resizes the controls accordingly.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CharacterStatusControlBar_SizeChanged(object sender, EventArgs e)
    {
      SuspendLayout();
      resetNextControlPosition();
      // Every panel is resized to the new height first, because its width can change with it, and
      // only then are positions recomputed.
      foreach (CharacterPortraitPanel ctrl in m_characterPortraitPanels)
      {
        ResizeCharacterPortraitPanel(ctrl);
      }
      LayoutPortraitPanels();
      ResumeLayout();
    }

    private void ResizeCharacterPortraitPanel(CharacterPortraitPanel panel)
    {
      // With the default 126 height and Padding(10), panels get 106. The panel picks its own width
      // from this height.
      int bestHeight = Height - m_controlMargin.Top - m_controlMargin.Bottom;
      panel.SetSizeBasedOnHeight(bestHeight);
    }

    private void CharacterStatusControlBar_Load(object sender, EventArgs e)
    {
      AllowDrop = true;
    }

    private void CharacterStatusControlBar_DragEnter(object sender, DragEventArgs e)
    {
      // Defaults to no drop, and the dispatcher may set a different effect for data it accepts.
      e.Effect = DragDropEffects.None;
      CyvoBexObjectDispatcher.Current.OnDragEnter(e, UXRole);
    }

    private void CharacterStatusControlBar_GiveFeedback(object sender, GiveFeedbackEventArgs e)
    {
    }

    private void CharacterStatusControlBar_DragDrop(object sender, DragEventArgs e)
    {            
      // Where did it come from?
      var character = CyvoBexObjectDispatcher.Current.ExtractDroppedData<Character>(e, UXRole);
      // A character dropped from elsewhere is added to the game context first, and then shown in
      // the bar.
      if (!m_gameContext.Contains(character))
      {
        m_gameContext.AddDomainObject(character);
      }

      // Is it already there, or do we need to add
      CharacterPortraitPanel found = null;
      int index = -1;
      int i = 0;
      foreach (CharacterPortraitPanel panel in m_characterPortraitPanels)
      {
        // Matches by id.
        if (panel.Character.Id == character.Id)
        {
          found = panel;
          index = i;
          break;
        }
        i++;
      }
      // If no panel matched, a new one is appended at the end of the list, so its old index is the
      // former count.
      if (null == found)
      {
        found = AddCharacterStatus(new CharacterStatus(character), true, false);
        index = i; // Now last elem
      }

      // Find the current spot
      i = 0;
      // If no panel's right edge lies past the drop point, the panel goes to the end of the list.
      int insertAt = m_characterPortraitPanels.Count;
      // The drag event carries screen coordinates, so they are converted to client coordinates
      // before comparing with panel edges.
      var  localCoord = PointToClient(new Point(e.X, e.Y));
      foreach(CharacterPortraitPanel panel in m_characterPortraitPanels)
      {
          if (panel.Right > localCoord.X)
          {
              insertAt = i; 
              break;
          }
          i++;
      }

      m_characterPortraitPanels.Remove(found);
      // Removing the panel shifts every later index down by one. For example, with A, B, C,
      // dragging A from index 0 onto C gives insertAt 2, which becomes 1 after removal, so the
      // order is B, A, C.
      if (index < insertAt)
      {
          insertAt--;
      }
      m_characterPortraitPanels.Insert(insertAt, found);

      LayoutPortraitPanels();
    }

    /// <summary>
    /// Re-places every panel in list order from the top-left margin without resizing any of them.
    /// </summary>
    private void LayoutPortraitPanels()
    {
      resetNextControlPosition();
      foreach (CharacterPortraitPanel ctrl in m_characterPortraitPanels)
      {
        placeControl(ctrl);
      }
      Invalidate();
    }

    private CharacterPortraitPanel FindByName(string name)
    {
      // Returns the first panel whose CharacterStatus Name equals the given name, or null.
      return m_characterPortraitPanels.FirstOrDefault(ctrl => m_typeUtility.RequireType<CharacterStatus>(ctrl.Tag).Name.Equals(name));
    }

    /// <summary>
    /// Unlike a click, this does not raise SelectedChanged. An unknown name leaves the selection as
    /// it was.
    /// </summary>
    public void SelectByName(string name)
    {
      CharacterPortraitPanel found = FindByName(name);
      if (null != found)
      {
        m_selected = found;
      }
      Invalidate();
    }

    /// <summary>
    /// Clears the selection whenever the name matches any panel, whichever panel is currently
    /// selected.
    /// </summary>
    public void DeselectByName(string name)
    {
      CharacterPortraitPanel found = FindByName(name);
      if (null != found)
      {
        m_selected = null;
      }
      Invalidate();
    }

    /// <summary>
    /// Fires for clicks on the bar's background outside the panels. It clears the selection without
    /// raising SelectedChanged.
    /// </summary>
    private void CharacterStatusControlBar_MouseClick(object sender, MouseEventArgs e)
    {
      m_selected = null;
      Invalidate();
    }
    #endregion Event Handlers

    #region Component Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Double buffering reduces flicker when the highlight is repainted. The event wiring here
    /// connects the size, drag and click handlers above.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.AllowDrop = true;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.Black;
      this.DoubleBuffered = true;
      this.Margin = new Padding(0);
      this.Name = "CharacterStatusControlBar";
      this.Size = new Size(758, 126);
      this.Load += new EventHandler(this.CharacterStatusControlBar_Load);
      this.SizeChanged += new EventHandler(this.CharacterStatusControlBar_SizeChanged);
      this.DragDrop += new DragEventHandler(this.CharacterStatusControlBar_DragDrop);
      this.DragEnter += new DragEventHandler(this.CharacterStatusControlBar_DragEnter);
      this.GiveFeedback += new GiveFeedbackEventHandler(this.CharacterStatusControlBar_GiveFeedback);
      this.MouseClick += new MouseEventHandler(this.CharacterStatusControlBar_MouseClick);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
