using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Nortenia.CommonInterfaces.UI;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.Commons.Util;
using Nortenia.Commons.Wpf.Controls;
using Nortenia.Commons.Wpf.Shapes;
using Nortenia.CyvoBex.Resources;

namespace Nortenia.CyvoBex.FogOfWar
{
    /// <summary>
    /// Interaction logic for FogOfWarSurfaceCanvasLayer.xaml
    /// The layer is divided into two parts. One part comprises the Zones, descriptors of
    /// area representing sight blockages and reveal zones. The user can draw Zones directly onto
    /// this layer. The other part of the layer is the 'Fog' of War. By default, this concealing
    /// fog is full (GameMaster nearly opaque, Player fully opaque).
    /// </summary>
    public partial class FogOfWarSurfaceCanvasLayer : UserControl, IFogOfWarLayerView, ISupportSelectableObjects
    {
        #region Field and property

        private static readonly Brush GameMasterFogBrush =
            new SolidColorBrush(Color.FromArgb(0xAA, 0x09, 0x09, 0x09));
        private static readonly Brush PlayerFogBrush =
            new SolidColorBrush(Color.FromArgb(0xFF, 0x09, 0x09, 0x09));

        //Used to disable intrusive zone editing from occuring while the context menu is opening
        private readonly Flag m_openingZoneContextMenu = new Flag(false);
        // Used to suspend handling of events coming from the model.
        private readonly Flag m_changingViewModel = new Flag(false);
        // Used to suspend handling of events coming from the control itself
        private readonly Flag m_changingChildren = new Flag(false);
        // ContextMenu used for Zone shapes
        private readonly ContextMenu m_sightRegionContextMenu = new ContextMenu();
        //These are zone hit testing results
        private readonly List<FrameworkElement> m_sightRegionHitTestResults = new List<FrameworkElement>();
        //This menu item is part of the context menu, and used to make the zone reveal
        //its content instead of covering it
        private MenuItem m_isRevealedMenuItem;

        /// <summary>
        /// The fog of war view model.
        /// </summary>
        private IFogOfWarViewModel m_fogOfWarViewModel;

        public FogOfWarSurfaceCanvasLayer()
        {
            InitializeComponent();
            m_zoneShapesLayer.ChildrenChanged += ZoneShapesLayerChildrenChanged;
        }

        public IFogOfWarViewModel ViewModel
        {
            set
            {
                if (null != m_fogOfWarViewModel)
                {
                    throw new InvalidOperationException("Cannot change FogOfWarViewModel once it's initialized.");
                }
                // The setter runs once only: a second assignment throws, so subscriptions below
                // are never doubled. Load happens before subscribing, so zones already in the
                // model are drawn exactly once and not again by ZoneAdded.
                m_fogOfWarViewModel = value;
                LoadFromFogOfWarViewModel();
                m_fogOfWarViewModel.ZoneAdded += m_fogOfWarViewModel_ZoneAdded;
                m_fogOfWarViewModel.ZoneRemoved += m_fogOfWarViewModel_ZoneRemoved;
                m_fogOfWarViewModel.PropertyChanged += m_fogOfWarViewModel_PropertyChanged;
                m_fogOfWarViewModel.Invalidated += m_fogOfWarViewModel_Invalidated;
                //Set the DataContext so that other bindings against the main UserControl are all made with respect
                //to the FogOfWarViewModel
                this.DataContext = m_fogOfWarViewModel;

                //Subscribe to Move and Resize events, to adjust the Zone model to follow in kind
                //any reposition or resize of the controls on screen
                m_zoneShapesLayer.SelectionMoved += ZoneShapesLayerSelectionMoved;
                m_zoneShapesLayer.SelectionResized += ZoneShapesLayerSelectionResized;

                //Set up the ContextMenu used for Zones
                ToolTip checkIfOpaqueToolTip = new ToolTip {Content = ProductResources.str_FogOfWar_RevealConcealZone_ToolTip};
                m_isRevealedMenuItem = new MenuItem{Header = "Revealed", IsCheckable = true, ToolTip = checkIfOpaqueToolTip};
                m_isRevealedMenuItem.Checked += m_menuItemZoneRevealed_Checked;
                m_isRevealedMenuItem.Unchecked += m_menuItemZoneRevealed_Unchecked;
                m_sightRegionContextMenu.Items.Add(m_isRevealedMenuItem);
                m_zoneShapesLayer.PreviewMouseRightButtonUp += ZoneShapesLayerPreviewMouseRightButtonUp;
            }
        }

        void m_fogOfWarViewModel_ZoneAdded(object sender, CommonInterfaces.EventHandling.ObjectEventArgs<IZoneViewModel> e)
        {
            if (m_changingViewModel.IsTrue)
                return;

            AddZone(e.Object);
        }

        void m_fogOfWarViewModel_ZoneRemoved(object sender, CommonInterfaces.EventHandling.ObjectEventArgs<string> e)
        {
            if (m_changingViewModel.IsTrue)
                return;

            this.RemoveZone(e.Object);
        }

        /// <summary>
        /// Clear current layer visual display of sight reveal and blockage Zones and replace it with a new display,
        /// based on the ones in the current FogOfWarViewModel.
        /// </summary>
        private void LoadFromFogOfWarViewModel()
        {
            // Clearing children with the flag on keeps ZoneShapesLayerChildrenChanged from
            // treating the wipe as user deletions and calling UserRemovedZone for every zone.
            using (AutoFlag.On(m_changingChildren))
            {
                m_zoneShapesLayer.Children.Clear();
            }
            // The reveal group is cleared separately because it is not tied to the ink canvas
            // children; leaving it would keep old holes open in the fog after a reload.
            m_revealShapes.Children.Clear();
            foreach (IZoneViewModel z in m_fogOfWarViewModel.Zones)
            {
                AddZone(z);
            }
            SetFogDisplayFromViewModel();
        }

        void m_fogOfWarViewModel_Invalidated(object sender, EventArgs e)
        {
            LoadFromFogOfWarViewModel();
        }

        /// <summary>
        /// Loop through all the shapes representing Sight Zones and delete those whose Zone Id match
        /// the Zone Id parameter.
        /// </summary>
        /// <param name="zoneId">Id of the Zone to be removed from this layer's display</param>
        private void RemoveZone(string zoneId)
        {
            using (AutoFlag.On(m_changingChildren))
            {
                //Match any zone whose ZoneId is equal to the parameter zoneId.
                List<FrameworkElement> candidates = new List<FrameworkElement>();
                foreach (FrameworkElement shapeElement in m_zoneShapesLayer.Children)
                {
                    IZoneViewModel model = shapeElement.DataContext as IZoneViewModel;
                    if (null == model)
                        continue;
                    if (model.ZoneId == zoneId)
                    {
                        candidates.Add(shapeElement);
                    }
                }
                //For any candidates (there should be only zero or one)
                //  Remove the matching Shape geometry from the Reveal Shapes.
                //  Remove the Shape that is in this layer.
                foreach (FrameworkElement candidate in candidates)
                {
                    IZoneViewModel model = (IZoneViewModel) candidate.DataContext;
                    m_zoneShapesLayer.RemoveChild(candidate);
                    RemoveRevealGeometry(model.Geometry);
                }
            }
        }

        /// <summary>
        /// React to any changes in the view model that might involve changes affecting
        /// this layer.
        /// </summary>
        /// <param name="sender">The latest version of the FogOfWarViewModel</param>
        /// <param name="e">Property that changed.</param>
        void m_fogOfWarViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FogDisplay")
            {
                SetFogDisplayFromViewModel();
            }
            else if (e.PropertyName == "IsFogEnabled")
            {
                SetFogDisplayFromViewModel();
            }
            else if (e.PropertyName == "CurrentSurfaceTool")
            {
                m_fogOfWarViewModel.StartToolUse(m_zoneShapesLayer);
            }
        }

        public bool AreZoneShapesVisible
        {
            get { return Visibility.Visible == m_zoneShapesLayer.Visibility; }
        }

        public bool IsFogOpaque
        {
            get { return m_layerFog.Background == PlayerFogBrush; }
        }

        public bool IsFogTransparent
        {
            get { return m_layerFog.Background == GameMasterFogBrush;}
        }

        public bool IsFogVisible
        {
            get { return Visibility.Visible == m_layerFog.Visibility; }
        }

        /// <summary>
        /// React to any change in the fog settings as reflected in the view model.
        /// </summary>
        private void SetFogDisplayFromViewModel()
        {
            if (!m_fogOfWarViewModel.IsFogEnabled)
            {
                //Hide both the fog and the Zones on this layer
                m_layerFog.Visibility = Visibility.Collapsed;
                m_zoneShapesLayer.Visibility = Visibility.Collapsed;
            }
            else
            {
                FogDisplayEnum fogDisplay = m_fogOfWarViewModel.FogDisplay;
                if (fogDisplay == FogDisplayEnum.None)
                {
                    m_layerFog.Visibility = Visibility.Collapsed;
                    m_zoneShapesLayer.Visibility = Visibility.Collapsed;
                }
                else
                {
                    m_layerFog.Visibility = Visibility.Visible;
                    if (fogDisplay == FogDisplayEnum.GM)
                    {
                        m_layerFog.Background = GameMasterFogBrush;
                        m_zoneShapesLayer.Visibility = Visibility.Visible;
                    }
                    else /* FogDisplayEnum.Player */
                    {
                        m_layerFog.Background = PlayerFogBrush;
                        m_zoneShapesLayer.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// This is the number of Zones.
        /// </summary>
        public int ZoneShapeCount
        {
            get { return m_zoneShapesLayer.Children.Count; }
        }

        /// <summary>
        /// This is the number of Geometries Revealed.
        /// </summary>
        public int RevealedGeometryCount
        {
            get { return m_revealShapes.Children.Count; }
        }

        public IEnumerable<Geometry> RevealedGeometries
        {
            get { return m_revealShapes.Children; }
        }

        /// <summary>
        /// Used to determine if the zone is currently Revealed
        /// </summary>
        public bool HasRevealedGeometryForZone(IZoneViewModel zoneViewModel)
        {
            foreach (Geometry geo in RevealedGeometries)
            {
                if (geo.Equals(zoneViewModel.Geometry))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Extract the relevant properties from the viewModel and create a new Zone in the Layer.
        /// </summary>
        /// <param name="viewModel">At this moment is of type ZoneViewModel. It contains
        /// all the view-model related information used to create a new Zone instance.</param>
        private void AddZone(IZoneViewModel viewModel)
        {
            if (null == viewModel)
                return;
            if (String.IsNullOrWhiteSpace(viewModel.ZoneId))
                return;
            if (null == viewModel.Shape)
                return;
            if (!viewModel.Shape.IsValid)
                return;
            Shape shape = (Shape) viewModel.Shape;
            if (null == shape.Stroke)
            {
                shape.Stroke = new SolidColorBrush(m_fogOfWarViewModel.ZoneBorderColor);
                shape.StrokeThickness = m_fogOfWarViewModel.ZoneBorderThickness;
            }
            PositionShape(viewModel.Shape);
            // The model's shape and the clone placed on the layer are kept in step in both
            // directions through BoundsChanged. Each handler sets the other's Bounds, so the loop
            // only stops if setting equal Bounds does not raise BoundsChanged again.
            IMoveableShape shape2 = viewModel.CloneShape();
            PositionShape(shape2);
            viewModel.Shape.BoundsChanged += delegate { shape2.Bounds = viewModel.Shape.Bounds; };
            shape2.BoundsChanged += delegate { viewModel.Shape.Bounds = shape2.Bounds; };
            FrameworkElement shapeElement = (FrameworkElement) shape2;
            shapeElement.DataContext = viewModel;
            // The geometry is stored on the element so that later bounds changes can resync the
            // same Geometry instance that sits in the reveal group.
            shapeElement.SetValue(SurfaceViewProperties.GeometryProperty, viewModel.Geometry);
            shapeElement.ContextMenu = m_sightRegionContextMenu;
            shapeElement.ContextMenuOpening += m_sightRegionContextMenu_ContextMenuOpening;
            // Adding under the flag keeps the children-changed handler from reporting this
            // model-driven addition back to the view model.
            using (AutoFlag.On(m_changingChildren))
            {
                m_zoneShapesLayer.AddChild(shapeElement);
            }
            // Hidden rather than Collapsed keeps the shape in layout so its InkCanvas position and
            // size stay meaningful while borders are off.
            shapeElement.Visibility = m_fogOfWarViewModel.ShowZoneBorders ? Visibility.Visible : Visibility.Hidden;
            if (viewModel.IsRevealed)
            {
                // Reveal holes are matched by Geometry reference, so the same instance must be
                // used here and in RemoveRevealGeometry; a fresh copy would never be found for
                // removal.
                AddRevealGeometry(viewModel.Geometry);
            }
            //In the current callback, inspect which setting changed, then adjust this layer's visual appearance to match.

            viewModel.PropertyChanged += delegate(object sender, PropertyChangedEventArgs args)
            {
                //Reveal or hide the original shape, using the added reveal shape in that space.
                if (args.PropertyName == "IsRevealed")
                {
                    if (viewModel.IsRevealed)
                    {
                        AddRevealGeometry(viewModel.Geometry);
                    }
                    else
                    {
                        RemoveRevealGeometry(viewModel.Geometry);
                    }
                }
                if (args.PropertyName == "ShowBorder")
                {
                    shapeElement.Visibility = m_fogOfWarViewModel.ShowZoneBorders ? Visibility.Visible : Visibility.Hidden;
                }
                else if (args.PropertyName == "BorderThickness")
                {
                    ((Shape) shapeElement).StrokeThickness = m_fogOfWarViewModel.ZoneBorderThickness;
                }
                else if (args.PropertyName == "BorderColor")
                {
                    ((Shape) shapeElement).Stroke = new SolidColorBrush(m_fogOfWarViewModel.ZoneBorderColor);
                }
                else if (args.PropertyName == "Position")
                {
                    // Position and Bounds both go through one path because setting Bounds alone
                    // would leave the geometry placed where the shape used to be.
                    ReactToModelDrivenBoundsChange(shapeElement);
                }
                else if (args.PropertyName == "Bounds")
                {
                    ReactToModelDrivenBoundsChange(shapeElement);
                }
            };
        }

        /// <summary>
        /// React to a ZoneViewModel's change in either its Position or Bounds.
        /// 
        /// The IMoveableShape update has to take into account new position, so simply setting the Bounds
        /// would result in a deplorable position after the bounds change is dealt with.
        /// </summary>
        /// <param name="shapeElement"></param>
        private void ReactToModelDrivenBoundsChange(FrameworkElement shapeElement)
        {
            IZoneViewModel model = (IZoneViewModel) shapeElement.DataContext;
            IMoveableShape movable = (IMoveableShape) shapeElement;
            // Bounds are set first and the geometry is synced afterwards, so the reveal hole
            // follows the new bounds rather than the old ones.
            movable.Bounds = model.Bounds;
            Geometry geometry = SurfaceViewProperties.GetGeometry(shapeElement);
            movable.SyncGeometry(geometry);
        }

        private void PositionShape(IMoveableShape shape)
        {
            InkCanvas.SetLeft((UIElement)shape, ((ISupportPosition) shape).Position.X);
            InkCanvas.SetTop((UIElement)shape, ((ISupportPosition) shape).Position.Y);
        }

        private void m_menuItemZoneRevealed_Checked(object sender, RoutedEventArgs e)
        {
            // Setting IsChecked while building the menu raises Checked or Unchecked; this guard
            // stops that from being taken as a user choice.
            if (m_openingZoneContextMenu.IsTrue) return;
            UserModifiesViewModel(x => m_fogOfWarViewModel.UserSetZoneIsRevealed(true, new FrameworkElement[] { x }));
        }

        private void m_menuItemZoneRevealed_Unchecked(object sender, RoutedEventArgs e)
        {
            if (m_openingZoneContextMenu.IsTrue) return;
            UserModifiesViewModel(x => m_fogOfWarViewModel.UserSetZoneIsRevealed(false, new FrameworkElement[] { x }));
        }

        private IEnumerable<FrameworkElement> TargetedElements
        {
            get
            {
                // Hit-test results from the last right click come first, then selected shapes, so
                // an element that is both clicked and selected is acted on twice.
                foreach (FrameworkElement el in m_sightRegionHitTestResults)
                {
                    yield return el;
                }
                foreach (UIElement el in m_zoneShapesLayer.GetSelectedElements())
                {
                    FrameworkElement fel = el as FrameworkElement;
                    if (null == fel) continue;
                    yield return fel;
                }
            }
        }

        private void UserModifiesViewModel(Action<FrameworkElement> action)
        {
            foreach (FrameworkElement shapeElement in TargetedElements)
            {
                // The flag is raised per element so ZoneAdded and ZoneRemoved echoes caused by
                // this user change are ignored instead of redrawing the zone.
                using (AutoFlag.On(m_changingViewModel))
                {
                    action(shapeElement);
                }
            }
        }

        private void ZoneShapesLayerPreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            //Find visuals at the point
            Point p = e.GetPosition(((UIElement)sender));
            // Results are cleared on every right click; the list is reused by the context menu and
            // TargetedElements until the next click.
            m_sightRegionHitTestResults.Clear();

            // Hit testing collects every Shape under the point, not only the topmost, so
            // overlapping zones are all toggled or targeted together.
            VisualTreeHelper.HitTest(m_zoneShapesLayer, null,
                                     new HitTestResultCallback(ProcessHitTestResult),
                                     new PointHitTestParameters(p));
            // A click on empty area does nothing and leaves the event unhandled.
            if (m_sightRegionHitTestResults.Count == 0)
                return;

            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                // Holding Shift with Ctrl is passed on as additive; its exact meaning lives in the
                // view model.
                bool additive = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
                m_fogOfWarViewModel.UserToggledZoneIsRevealed(m_sightRegionHitTestResults, additive);

                e.Handled = true; //We've Handled it it by toggling the zones
            }
            else
            {
                OpenZoneContextMenu();
                //Allow the context menu events to propagate.
            }
        }

        //This version does not expect the ctrl key to be held down.
        //It basically opens the context menu and expects the user
        //to deal with it accordingly.

        private void OpenZoneContextMenu()
        {
            // Only the first hit, the topmost shape, drives the menu's checked state even when
            // several zones overlap.
            FrameworkElement shapeElement = m_sightRegionHitTestResults[0];
            m_sightRegionContextMenu.PlacementTarget = shapeElement;
            BuildContextMenuForZone(shapeElement);
            m_sightRegionContextMenu.IsOpen = true;
        }

        /// <summary>
        /// Processing the right mouse button event. We want to find out if the user has clicked
        /// onto any of the zone which are drawn on top of the fog of war.
        /// 
        /// Found elements are placed in the member m_sightRegionHitTestResults
        /// </summary>
        private HitTestResultBehavior ProcessHitTestResult(HitTestResult result)
        {
            FrameworkElement fwe = result.VisualHit as FrameworkElement;
            if (null != fwe)
            {
                if (fwe is Shape)
                {
                    m_sightRegionHitTestResults.Add(fwe);
                    return HitTestResultBehavior.Continue;
                }
            }
            return HitTestResultBehavior.Continue;
        }

        //This will be called every time the zone menu opens.
        private void m_sightRegionContextMenu_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Returning false cancels the menu, for example when the selection tool is not the
            // current tool or the element has no zone model.
            if (!BuildContextMenuForZone(sender as FrameworkElement))
            {
                e.Handled = true;
            }
        }

        private bool BuildContextMenuForZone(FrameworkElement fwe)
        {
            if (null == fwe) return false;
            // The menu only works with the selection tool active, so other tools are not
            // interrupted by it.
            if (!m_fogOfWarViewModel.IsCurrentSurfaceToolSelection) return false;

            IZoneViewModel zvm = fwe.DataContext as IZoneViewModel;
            if (null == zvm) return false;
            using (AutoFlag.On(m_openingZoneContextMenu))
            {
                // The flag must wrap this assignment alone; the Checked and Unchecked handlers
                // return early while it is on.
                m_isRevealedMenuItem.IsChecked = zvm.IsRevealed;
            }
            m_isRevealedMenuItem.CommandParameter = zvm;
            return true;
        }
        #endregion

        private void ZoneShapesLayerSelectionResized(object sender, EventArgs e)
        {
            AdjustSelectedSightRegionShapes();
        }

        private void ZoneShapesLayerSelectionMoved(object sender, EventArgs e)
        {
            AdjustSelectedSightRegionShapes();
        }

        private void AdjustSelectedSightRegionShapes()
        {
            IEnumerable<UIElement> UIelements = m_zoneShapesLayer.GetSelectedElements();
            foreach (UIElement el in UIelements)
            {
                FrameworkElement fel = el as FrameworkElement;
                if (null == fel) continue;
                IMoveableShape mv = el as IMoveableShape;
                if (null == mv) continue;
                IZoneViewModel model = (IZoneViewModel) fel.DataContext;
                if (null == model) continue;
                // The InkCanvas has already moved or resized the element, so its attached Left and
                // Top plus its size are taken as the new bounds and pushed to the model.
                double left = InkCanvas.GetLeft(fel);
                double top = InkCanvas.GetTop(fel);
                Rect bounds = new Rect(left, top, mv.Width, mv.Height);
                mv.Bounds = bounds;
                Geometry geometry = SurfaceViewProperties.GetGeometry(fel);
                mv.SyncGeometry(geometry);
                m_fogOfWarViewModel.UserChangedZoneBounds(model.ZoneId, bounds);
            }
        }

        #region IClearSelection Members

        public void ClearSelection()
        {
            m_zoneShapesLayer.ClearSelection();
        }

        #endregion

        private void ZoneShapesLayerChildrenChanged(object sender, ObservableInkCanvas.ChildrenChangedEventArgs e)
        {
            if (m_changingChildren.IsTrue)
                return;
            // Only removals made by the canvas itself, such as user deletion or undo and redo, get
            // here; removals done in this class are masked by m_changingChildren.
            foreach (UIElement uiElement in e.Removed)
            {
                FrameworkElement fel = (FrameworkElement) uiElement;
                if (null == fel) continue;
                IZoneViewModel model = fel.DataContext as IZoneViewModel;
                if (null == model) continue;

                //When the layer removes an old zone to be replaced by a new zone (known as undo/redo),
                //we have to remove the zone's geometry from the reveal layer as well.
                //For all cases where the user manually removes a zone from the layer, the viewmodel should
                //take care of removing it (which means the order of events cannot erroneously remove the wrong one).
                RemoveRevealGeometry(model.Geometry);
                m_fogOfWarViewModel.UserRemovedZone(fel.DataContext as IZoneViewModel);
            }
        }
        private void RemoveRevealGeometry(Geometry geo)
        {
            if (null == geo)
                return;
            // Contains uses Geometry equality; removing an absent geometry is a no-op, so calling
            // this for a concealed zone is harmless.
            if (!m_revealShapes.Children.Contains(geo))
                return;
            m_revealShapes.Children.Remove(geo);
        }
        private void AddRevealGeometry(Geometry geo)
        {
            if (null == geo)
                return;
            // The duplicate check keeps one hole per geometry, so a repeated IsRevealed=true does
            // not stack entries that one removal could not clear.
            if (m_revealShapes.Children.Contains(geo))
                return;
            m_revealShapes.Children.Add(geo);
        }

        public ZoneElement FindZoneElement(String zoneId)
        {
            foreach (UIElement uiElement in m_zoneShapesLayer.Children)
            {
                // Children that are not complete zone shapes, such as strokes, give null and are
                // skipped.
                ZoneElement zoneElement = ZoneElement.Try(uiElement);
                if (null == zoneElement)
                    continue;
                if (zoneElement.ZoneViewModel.ZoneId == zoneId)
                    return zoneElement;
            }
            return null;
        }
        bool ISupportSelectableObjects.IsHitTestVisible
        {
            get { return this.IsHitTestVisible; }
            set { this.IsHitTestVisible = value; }
        }
    }

    public class ZoneElement
    {
        /// <summary>
        /// Checks run in order and throw ArgumentException at the first missing trait; Try relies
        /// on that exception type to return null instead.
        /// </summary>
        public ZoneElement(UIElement uiElement)
        {
            m_element = uiElement as FrameworkElement;
            if(null == m_element)
                throw new ArgumentException("Zone element must be a FrameworkElement");
            Shape shape = uiElement as Shape;
            if (null == shape)
                throw new ArgumentException("Zone element must be a Shape");
            IMoveableShape movable = uiElement as IMoveableShape;
            if (null == movable)
                throw new ArgumentException("Zone element must be an IMoveableShape");
            IZoneViewModel zoneViewModel = m_element.DataContext as IZoneViewModel;
            if (null == zoneViewModel)
                throw new ArgumentException("Zone element must have an IZoneViewModel as its DataContext");
        }

        public FrameworkElement AsFrameworkElement
        {
            get { return m_element; }
        }
        public IMoveableShape AsMoveableShape
        {
            get { return (IMoveableShape) m_element; }
        }
        public IZoneViewModel ZoneViewModel
        {
            get { return (IZoneViewModel) m_element.DataContext; }
        }

        public static ZoneElement Try(UIElement uiElement)
        {
            try
            {
                return new ZoneElement(uiElement);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private readonly FrameworkElement m_element;
    }
}
