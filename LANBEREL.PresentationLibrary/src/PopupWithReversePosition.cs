/*
 * Places a WPF popup on one of four sides of its target and flips it to the opposite side when the
 * chosen side has no room on the monitor's work area. The constructor switches the popup to custom
 * placement, so WPF calls PlacePopup with the popup size, the target size and the current offsets
 * each time it positions the popup. PlacePopup measures room against the work area of the monitor
 * that holds the parent, returns one placement point, and records the choice in
 * IsInvertedPosition, which raises PropertyChanged for bindings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.ComponentModel;

namespace LANBEREL.PresentationLibrary
{
    /// <summary>
    /// Popup менющий позицию относительно указанного Placement 
    /// при недостатке места для отображения Popup
    /// </summary>
    public class PopupWithReversePosition : Popup, INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// The side the popup prefers; defaults to Bottom. Only Bottom, Right, Left and Top are
        /// accepted, and any other value makes PlacePopup throw.
        /// </summary>
        public static readonly DependencyProperty DefaultPlacementProperty =
            DependencyProperty.Register("DefaultPlacementProperty", typeof(PlacementMode),
                typeof(PopupWithReversePosition), new PropertyMetadata(PlacementMode.Bottom));

        public PlacementMode DefaultPlacement
        {
            get => (PlacementMode)GetValue(DefaultPlacementProperty);
            set => SetValue(DefaultPlacementProperty, value);
        }

        public static readonly DependencyProperty IsInvertedPositionProperty =
            DependencyProperty.Register("IsInvertedPositionProperty", typeof(bool),
                typeof(PopupWithReversePosition), new PropertyMetadata(false));

        /// <summary>
        /// True when PlacePopup put the popup on the side opposite DefaultPlacement.
        /// PropertyChanged is raised only through this CLR setter, on every call, even when the
        /// value is unchanged; a SetValue call made elsewhere does not raise it.
        /// </summary>
        public bool IsInvertedPosition
        {
            get => (bool)GetValue(IsInvertedPositionProperty);
            set
            {
                SetValue(IsInvertedPositionProperty, value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsInvertedPosition)));
            }
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        static PopupWithReversePosition()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PopupWithReversePosition),
                new FrameworkPropertyMetadata(typeof(PopupWithReversePosition)));
        }

        public PopupWithReversePosition()
        {
            // Custom placement is what makes WPF call PlacePopup; if Placement is later set to
            // another mode, the reversing logic stops running.
            Placement = PlacementMode.Custom;
            CustomPopupPlacementCallback = PlacePopup;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct NativePoint { public int X; public int Y; }

        [StructLayout(LayoutKind.Sequential)]
        private struct NativeRect { public int Left; public int Top; public int Right; public int Bottom; }

        /// <summary>
        /// Size must be set to the struct's byte size before GetMonitorInfo is called, and
        /// PlacePopup does this.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct NativeMonitorInfo { public int Size; public NativeRect Monitor; public NativeRect Work; public int Flags; }

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromPoint(NativePoint pt, uint flags);

        [DllImport("user32.dll")]
        private static extern bool GetMonitorInfo(IntPtr monitor, ref NativeMonitorInfo info);

        private CustomPopupPlacement[] PlacePopup(Size popupSize, Size targetSize, Point offset)
        {
            // Parent must be a Visual, or this cast throws. The screen position of the parent's
            // top-left corner is the reference for every room check below.
            var parentGlobalPosition = ((Visual)(Parent)).PointToScreen(new Point(0, 0));
            // Room is judged against the work area of the monitor holding the parent, in device pixels.
            var monitorInfo = new NativeMonitorInfo { Size = Marshal.SizeOf(typeof(NativeMonitorInfo)) };
            GetMonitorInfo(MonitorFromPoint(new NativePoint { X = (int)parentGlobalPosition.X, Y = (int)parentGlobalPosition.Y }, 2), ref monitorInfo);
            // Work.Right and Work.Bottom are absolute screen coordinates of the work area's far
            // edges, not sizes, so they compare directly with the screen positions in the checks.
            var windowWidth = (double)monitorInfo.Work.Right;
            var windowHeight = (double)monitorInfo.Work.Bottom;

            CustomPopupPlacement placement;
            switch (DefaultPlacement)
            {
                case PlacementMode.Bottom:
                {
                    // Fits below when the popup's bottom edge stays above the work area's bottom.
                    // Example: bottom 1040, parent Y 900, target 30, popup 200, offset 0 gives
                    // 1130, which is not below 1040, so the popup is placed at (0, -200), above
                    // the target.
                    if (windowHeight > parentGlobalPosition.Y + targetSize.Height + popupSize.Height + offset.Y)
                    {
                        placement = new CustomPopupPlacement(
                            new Point(0, targetSize.Height),
                            PopupPrimaryAxis.Vertical);
                        IsInvertedPosition = false;
                    }
                    else
                    {
                        // The inverted point also moves the popup back by twice the vertical
                        // offset.
                        placement = new CustomPopupPlacement(
                            new Point(0, -popupSize.Height - offset.Y * 2),
                            PopupPrimaryAxis.Vertical);
                        IsInvertedPosition = true;
                    }

                    break;
                }
                case PlacementMode.Right:
                {
                    // The same check as Bottom, on the horizontal axis against the work area's
                    // right edge.
                    if (windowWidth > parentGlobalPosition.X + targetSize.Width + popupSize.Width + offset.X)
                    {
                        placement = new CustomPopupPlacement(
                            new Point(targetSize.Width, 0),
                            PopupPrimaryAxis.Vertical);
                        IsInvertedPosition = false;
                    }
                    else
                    {
                        placement = new CustomPopupPlacement(
                            new Point(-popupSize.Width - offset.X * 2, 0),
                            PopupPrimaryAxis.Vertical);
                        IsInvertedPosition = true;
                    }

                    break;
                }
                case PlacementMode.Left:
                {
                    // The left side fits while the popup's left edge stays right of the work area's
                    // left edge.
                    if (parentGlobalPosition.X - popupSize.Width + offset.X > monitorInfo.Work.Left)
                    {
                        placement = new CustomPopupPlacement(
                            new Point(-popupSize.Width, 0),
                            PopupPrimaryAxis.Vertical);
                        IsInvertedPosition = false;
                    }
                    else
                    {
                        // Flipped to the target's right side, moved back by twice the horizontal
                        // offset.
                        placement = new CustomPopupPlacement(
                            new Point(targetSize.Width - offset.X * 2, 0),
                            PopupPrimaryAxis.Vertical);
                        IsInvertedPosition = true;
                    }

                    break;
                }
                case PlacementMode.Top:
                {
                    // The popup's top edge must stay below the work area's top, or it moves under
                    // the target.
                    if (parentGlobalPosition.Y - popupSize.Height + offset.Y > monitorInfo.Work.Top)
                    {
                        placement = new CustomPopupPlacement(
                            new Point(0, -popupSize.Height),
                            PopupPrimaryAxis.Vertical);
                        IsInvertedPosition = false;
                    }
                    else
                    {
                        placement = new CustomPopupPlacement(
                            new Point(0, targetSize.Height - offset.Y * 2),
                            PopupPrimaryAxis.Vertical);
                        IsInvertedPosition = true;
                    }

                    break;
                }
                case PlacementMode.Absolute:
                case PlacementMode.Relative:
                case PlacementMode.Center:
                case PlacementMode.AbsolutePoint:
                case PlacementMode.Mouse:
                case PlacementMode.MousePoint:
                case PlacementMode.Custom:
                // Modes other than the four sides have no flip rule, so positioning fails with an
                // exception.
                default:
                    throw new Exception("Указанный тип позиционирования не поддерживается");
            }


            // WPF receives exactly one candidate, so the side is chosen here and not by WPF.
            return new[] { placement };
        }
    }
}
