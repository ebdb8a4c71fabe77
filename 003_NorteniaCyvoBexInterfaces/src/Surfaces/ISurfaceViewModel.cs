/*
 * Declares the view model behind a surface view: grid settings, active layer, pens, game pieces,
 * scroll and zoom state, and commands that add objects, change the background, and share or open
 * views. Beside INotifyPropertyChanged, it declares dedicated events for the active layer, scroll
 * offset and scale.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nortenia.Commons.IO;


namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
    public interface ISurfaceViewModel : INotifyPropertyChanged
    {
        IFogOfWarViewModel FogOfWarViewModel { get; }

        string ActiveLayer { get; set; }
        event System.EventHandler ActiveLayerChanged;

        ObservableCollection<PenDefinition> StandardPens { get; }
        ObservableCollection<PenDefinition> UserPens { get; }


        IEnumerable<ImageResource> GamePieces { get; }

        Bitmap SurfaceIcon { get; }

        /// <summary>
        /// ScrollOffset is a WPF point with double coordinates, while GridOrigin is a
        /// System.Drawing point with int coordinates.
        /// </summary>
        System.Windows.Point ScrollOffset { get; set; }
        event System.EventHandler ScrollOffsetChanged;

        /// <summary>
        /// Scale is a read-only double, while ZoomPercent is a settable int and ZoomIn and ZoomOut
        /// take no step argument.
        /// </summary>
        double Scale { get; }
        event System.EventHandler ScaleChanged;

        /// <summary>
        /// Takes a Windows Forms data object and the dragged item as a plain object.
        /// </summary>
        void ProvideGamePieceDragData(IDataObject dataObject, object draggeditem);
        void SetBackgroundTexture(Form parentForm);
        void SetBackgroundImage(Form parentForm);

        bool SnapToGrid { get; set; }
        bool ShowGrid { get; set; }
        string SurfaceViewName { get; set; }
        string SurfaceName { get; set; }
        int GridCellSizeInPixels { get; set; }
        int GridThickness { get; set; }
        Color GridColor { get; set; }
        GridCellShape GridShape { get; set; }
        Point GridOrigin { get; set; }

        bool IsShared { get; }
        string SurfaceId { get; }
        void AddGamePieceToSurface(ImageResource imageResource);
        void AddIndexCardToSurface();
        void AddRichTextNoteToSurface();
        void AddTextFieldToSurface();
        void AddImageToSurface();
        void ZoomOut();
        void ZoomIn();
        int ZoomPercent { get; set; }

        string DisplayName { get; }
        bool CanControlSurface { get; }
        bool IsPlayerOnly { get; }
        void SavePen(PenDefinition penDef);
        void AddContainerToSurface();
        void ShiftGrid(Nortenia.Commons.Geometry.CardinalDirection cardinalDirection);
        void ShareSurface();
        void UnshareService();
        void OpenPlayerView();
        void FocusSurface();
    }
}
