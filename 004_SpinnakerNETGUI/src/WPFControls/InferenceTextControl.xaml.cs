/*
 * Draws a string as filled glyphs with an outline that appears only outside the glyph shapes.
 * UpdateText stores the inputs and, when any of them differs, rebuilds three cached objects: the
 * glyph geometry, a clip region equal to the text's bounding box minus the glyphs, and an outline
 * pen. It then calls InvalidateVisual, and OnRender repaints from those cached objects. The pen is
 * twice the requested thickness because half of a stroke falls inside the glyphs and is clipped
 * away, which leaves a border of the requested width.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// Interaction logic for InferenceTextControl.xaml
    /// </summary>
    public partial class InferenceTextControl : UserControl
    {
        #region Fields

        private string text;
        private double fontSize;
        private FontFamily fontFamily;
        private Brush fill;
        private Brush borderColor;
        private double borderThickness;
        /// <summary>
        /// This stored value is separate from the element's own Visibility property and controls
        /// only whether OnRender draws anything.
        /// </summary>
        private Visibility visibility;

        private FormattedText formattedText;
        private Geometry textGeometry;
        private PathGeometry clipGeometry;
        private Pen borderPen;

        #endregion
        #region Constructors

        public InferenceTextControl(
            string text, double fontSize, FontFamily fontFamily, Brush fill, Brush borderColor,
            double borderThickness, Visibility visibility)
        {
            InitializeComponent();
            // On the first call the fields hold their defaults, so the rebuild runs unless every
            // argument happens to equal those defaults.
            UpdateText(text, fontSize, fontFamily, fill, borderColor, borderThickness, visibility);
        }

        #endregion
        #region Property Updaters

        public void UpdateText(
            string text, double fontSize, FontFamily fontFamily, Brush fill, Brush borderColor,
            double borderThickness, Visibility visibility)
        {
            // short circuit if no changes have been made
            if (text == this.text &&
                fontSize == this.fontSize &&
                fontFamily == this.fontFamily &&
                fill == this.fill &&
                borderColor == this.borderColor &&
                borderThickness == this.borderThickness &&
                visibility == this.visibility)
            {
                // pass
            }
            // handle changes
            else
            {
                // update variables
                this.text = text;
                // Brushes are compared by reference in the check above, so a new brush with the
                // same color still triggers a rebuild.
                this.fontSize = fontSize;
                this.fontFamily = fontFamily;
                this.fill = fill;
                this.borderColor = borderColor;
                this.borderThickness = borderThickness;
                this.visibility = visibility;

                // create and format text object
                formattedText = new FormattedText(
                    text,
                    CultureInfo.CurrentUICulture,
                    FlowDirection.LeftToRight,
                    new Typeface(fontFamily, FontStyles.Normal, FontWeights.Medium, FontStretches.Normal),
                    fontSize,
                    Brushes.Black);

                // update text geometry
                textGeometry = formattedText.BuildGeometry(new Point(0, 0));

                // update clip geometry
                RectangleGeometry bounds = new RectangleGeometry(new Rect(
                    x: 0,
                    y: 0,
                    width: formattedText.Width,
                    height: formattedText.Height));
                // Exclude removes the glyph interiors from the bounding box. The outline can
                // therefore show around each glyph and inside holes such as the middle of "O". Any
                // stroke that extends past the box edges is cut off.
                clipGeometry = Geometry.Combine(bounds, textGeometry, GeometryCombineMode.Exclude, null);

                // update border pen
                double strokeThickness = borderThickness * 2;
                // For example, a borderThickness of 2 gives a 4-unit stroke. The 2 units inside
                // the glyph are clipped, leaving 2 units visible.
                borderPen = new Pen(
                    borderColor,
                    strokeThickness);

                // fire on render func
                InvalidateVisual();
            }
        }

        #endregion
        #region Rendering

        /// <summary>
        /// The fill is drawn first, then the outline under the clip. Pop balances PushClip so that
        /// later drawing is not clipped.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (visibility == Visibility.Visible) {
                // plot text
                drawingContext.DrawGeometry(fill, null, textGeometry);

                // clip out text geometry
                drawingContext.PushClip(clipGeometry);

                // draw geometry with border pen
                drawingContext.DrawGeometry(null, borderPen, textGeometry);

                // restore original drawing context
                drawingContext.Pop();
            }
        }

        #endregion
    }
}
