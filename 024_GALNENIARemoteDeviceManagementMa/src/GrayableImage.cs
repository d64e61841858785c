/*
 * An Image control that shows its picture in grayscale while disabled and draws bitmaps at an
 * offset snapped to whole device pixels. OnPropertyChanged records each externally set Source and
 * OpacityMask, and swaps in a cached gray copy and mask whenever IsEnabled changes. The gray copy
 * is built once per source. OnRender and the LayoutUpdated handler both call GetPixelOffset,
 * sharing _pixelOffset, so the image is redrawn only when its snapped position actually moves.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Implements an image control that is able to gray scale the image if it is the disabled state.
    /// At first it checks if a gray scale version of the image is available. If not, it is generated automatically.
    /// </summary>
    public class GrayableImage : System.Windows.Controls.Image
    {
        #region data members

        /// <summary>
        /// Holds the last Source assigned from outside; the enabled state restores it.
        /// </summary>
        private ImageSource _OriginalImage;
        /// <summary>
        /// Cached gray copy, kept until Source changes, so it is built only on the first disable.
        /// </summary>
        private ImageSource _GrayImage;
        private Brush _OriginalOpacityMask;
        private Brush _GrayOpacityMask;

        /// <summary>
        /// Snapped offset used by the last OnRender; OnLayoutUpdated compares a fresh offset
        /// against it.
        /// </summary>
        private Point _pixelOffset;

        #endregion

        #region contructors and overrides

        public GrayableImage()
        {
            this.IsEnabled = true;
            // Re-checks pixel alignment after every layout pass, since moving a parent can change
            // the snapped offset without re-rendering this element.
            this.LayoutUpdated += new EventHandler(OnLayoutUpdated);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            switch (e.Property.Name)
            {
                case "Source":
                    // The control's own swaps to _OriginalImage or _GrayImage also raise this
                    // notification, so only an unknown value counts as a new original; that also
                    // clears the cached gray copy.
                    if (this.Source != _OriginalImage && this.Source != _GrayImage)
                    {
                        this._OriginalImage = this.Source;
                        this._GrayImage = null;
                    }
                    break;

                case "OpacityMask":
                    // Same filter as for Source, so the gray mask never overwrites the remembered
                    // original mask.
                    if (this.OpacityMask != _OriginalOpacityMask && this.OpacityMask != _GrayOpacityMask)
                        this._OriginalOpacityMask = this.OpacityMask;
                    break;

                case "IsEnabled":
                    if ((bool)e.NewValue == true)
                    {
                        this.Source = this._OriginalImage;
                        this.OpacityMask = this._OriginalOpacityMask;
                    }
                    else
                    {
                        // Built here because the first disable after a Source change finds no
                        // cached copy.
                        if (_GrayImage == null)
                            GenerateGrayScaleImage();

                        this.Source = this._GrayImage;
                        this.OpacityMask = this._GrayOpacityMask;
                    }
                    break;
            }

            base.OnPropertyChanged(e);
        }

        #endregion

        #region methods

        void GenerateGrayScaleImage()
        {
            // The Source's type converter turns it into a string, which is the source URI for a
            // URI-loaded bitmap; other sources give no usable absolute URI.
            string uriString = System.ComponentModel.TypeDescriptor.GetConverter(this.Source).ConvertTo(this.Source, typeof(string)) as string;
            Uri uri;
            if (uriString != null && Uri.TryCreate(uriString, UriKind.Absolute, out uri))
            {
                BitmapImage original = new BitmapImage(uri);
                // Gray8 keeps no alpha channel, so the original image is used as an opacity mask
                // to restore its transparent areas.
                this._GrayImage = new FormatConvertedBitmap(original, PixelFormats.Gray8, null, 0);

                this._GrayOpacityMask = new ImageBrush(_OriginalImage);
            }
            else
            {
                // With no reloadable URI, the disabled state shows the original image and mask
                // unchanged.
                _GrayImage = _OriginalImage;
                _GrayOpacityMask = _OriginalOpacityMask;
            }
        }

        #region Pixel-Alignment Implementation

        protected override void OnRender(DrawingContext dc)
        {
            // Only bitmap sources are drawn by hand at the snapped offset, sized to DesiredSize;
            // other sources use the base rendering.
            if (Source is BitmapSource bitmapSource)
            {
                // Determine the x,y coordinates for the (disabled) image.
                _pixelOffset = GetPixelOffset();
                dc.DrawImage(bitmapSource, new Rect(_pixelOffset, DesiredSize));
            }
            else
            {
                base.OnRender(dc);
            }
        }

        /// <summary>
        /// Combines the visual's own transform with its offset inside its parent; a null visual
        /// gives the identity.
        /// </summary>
        private Matrix GetVisualTransform(Visual v)
        {
            if (v != null)
            {
                Matrix m = Matrix.Identity;

                Transform transform = VisualTreeHelper.GetTransform(v);
                if (transform != null)
                {
                    Matrix cm = transform.Value;
                    m = Matrix.Multiply(m, cm);
                }

                Vector offset = VisualTreeHelper.GetOffset(v);
                m.Translate(offset.X, offset.Y);

                return m;
            }

            return Matrix.Identity;
        }

        /// <summary>
        /// When inverting, a matrix with no inverse either makes Invert throw or, with throwOnError
        /// false, sets success to false and returns the origin.
        /// </summary>
        private Point TryApplyVisualTransform(Point point, Visual v, bool inverse, bool throwOnError, out bool success)
        {
            success = true;
            if (v != null)
            {
                Matrix visualTransform = GetVisualTransform(v);
                if (inverse)
                {
                    if (!throwOnError && !visualTransform.HasInverse)
                    {
                        success = false;
                        // Return properly-typed zero
                        return new Point(0, 0);
                    }
                    visualTransform.Invert();
                }
                point = visualTransform.Transform(point);
            }
            return point;
        }

        // Transform the point from the source Visual to the Device.
        private Point ApplyVisualTransform(Point point, Visual v, bool inverse)
        {
            bool success = true;
            // throwOnError is true, so success is never false here and is ignored.
            return TryApplyVisualTransform(point, v, inverse, true, out success);
        }

        /// <summary>
        /// Maps the element's top-left corner to device pixels, rounds it, and maps it back.
        /// Example at 1.25 scale: 10.2 device-independent units gives 12.75 pixels, rounded to 13,
        /// back to 10.4, so the image is drawn 0.2 units right.
        /// </summary>
        private Point GetPixelOffset()
        {
            Point pixelOffset = new Point();

            PresentationSource source = PresentationSource.FromVisual(this);

            // An element not connected to a window keeps the offset (0,0).
            if (source != null)
            {
                Visual root = source.RootVisual;

                // Get the top-left corner of the element.
                pixelOffset = TransformToAncestor(root).Transform(pixelOffset);

                // Transform the top-left corner from the element's coordinates to the root element's.
                pixelOffset = ApplyVisualTransform(pixelOffset, root, false);

                // Transform from Device-Independent coordinates to to Device.
                pixelOffset = source.CompositionTarget.TransformToDevice.Transform(pixelOffset);

                // Rounding is the actual snap to whole device pixels.
                pixelOffset.X = Math.Round(pixelOffset.X);
                pixelOffset.Y = Math.Round(pixelOffset.Y);

                // Transform from Device to Device-Independent.
                pixelOffset = source.CompositionTarget.TransformFromDevice.Transform(pixelOffset);

                // Apply the inverse transform to the pixel-aligned point.
                pixelOffset = ApplyVisualTransform(pixelOffset, root, true);

                // Transform to the element's coordinate system.
                pixelOffset = root.TransformToDescendant(this).Transform(pixelOffset);
            }

            return pixelOffset;
        }

        private void OnLayoutUpdated(object sender, EventArgs e)
        {
            Point pixelOffset = GetPixelOffset();
            // Redraws only when the snapped offset really moved, so layout passes without movement
            // do not cause repaints.
            if (!AreClose(pixelOffset, _pixelOffset))
            {
                InvalidateVisual();
            }
        }

        private bool AreClose(Point point1, Point point2)
        {
            return AreClose(point1.X, point2.X) && AreClose(point1.Y, point2.Y);
        }

        private bool AreClose(double value1, double value2)
        {
            // Exact equality is tested first so identical values, including infinities, count as
            // close before the subtraction.
            if (value1 == value2)
            {
                return true;
            }

            double eps = 1.53e-06;
            double delta = value1 - value2;
            // Otherwise the values are close when they differ by less than the fixed tolerance in
            // either direction.
            return ((delta < eps) && (delta > (-eps)));
        }

        #endregion


        #endregion
    }
}
