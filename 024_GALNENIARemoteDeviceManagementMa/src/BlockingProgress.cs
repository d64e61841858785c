/*
 * Covers a window with an OperationProgressControl overlay while work runs. This happens either
 * through the Show attached property on a Window or by wrapping a task with BlockMainWindow. Both
 * paths share AddOverlay, which lays the overlay across the window's root Grid, and HideOverlay,
 * which removes it. The attached property keeps each window's overlay in a static map between its
 * true and false changes; the task wrappers hold the overlay locally and remove it when the task
 * ends.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using GALNENIA.Common.Logger;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Provides Show attached dependency property to cover previous selected
    /// window with transparent overlay operation progress control.
    /// </summary>
    internal static class BlockingProgress
    {
        #region Show attached dependency property

        /// <summary>
        /// The change callback fires only when the value actually changes, so Show_Changed sees
        /// only false-to-true or true-to-false transitions.
        /// </summary>
        public static readonly DependencyProperty ShowProperty = DependencyProperty.RegisterAttached(
          "Show", typeof(bool), typeof(BlockingProgress),
          new UIPropertyMetadata(new PropertyChangedCallback(Show_Changed)));

        public static bool GetShow(DependencyObject obj)
        {
            return (bool)obj.GetValue(ShowProperty);
        }
        public static void SetShow(DependencyObject obj, bool value)
        {
            obj.SetValue(ShowProperty, value);
        }

        /// <summary>
        /// Maps each window to the overlay added through Show so the matching false change can
        /// remove it; an entry stays until Show goes back to false.
        /// </summary>
        private static Dictionary<Window, Context> _ContextMap = new Dictionary<Window, Context>();

        private static void Show_Changed(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            Window window = source as Window;
            if (window == null)
            {
                throw new InvalidOperationException("INTERNAL ERROR: Show attached property requires Window");
            }

            // Setting Show to true adds an overlay and records it. Setting it to false removes the
            // recorded one, and a window with no entry is ignored.
            if (!(bool)e.OldValue && (bool)e.NewValue)
            {
                var ctx = AddOverlay(window);
                _ContextMap[window] = ctx;
            }
            else if ((bool)e.OldValue && !(bool)e.NewValue)
            {
                if (_ContextMap.TryGetValue(window, out var ctx))
                {
                    HideOverlay(ctx);
                    _ContextMap.Remove(window);
                }
            }
        }
        #endregion

        #region Blocking overlay handling

        /// <summary>
        /// Context for hiding blocking overlay. 
        /// </summary>
        private class Context
        {
            public Grid RootGrid;
            public OperationProgressControl Overlay;
        }

        /// <summary>
        /// This task is shown until the operation completes.
        /// </summary>
        /// <param name="operation">Operation</param>
        /// <returns></returns>
        static public Task BlockMainWindow(this Task operation)
        {
            // The main window is read when the call is made, so the overlay goes on whichever
            // window is main at that moment.
            return operation.BlockWindow(Application.Current.MainWindow);
        }

        /// <summary>
        /// This task is shown until the operation completes.
        /// </summary>
        /// <param name="operation">Operation</param>
        /// <returns></returns>
        static public Task<TResult> BlockMainWindow<TResult>(this Task<TResult> operation)
        {
            return operation.BlockWindow(Application.Current.MainWindow);
        }

        /// <summary>
        /// This task is shown until the operation completes.
        /// </summary>
        /// <param name="operation">Operation</param>
        /// <param name="window">Window to block</param>
        /// <returns></returns>
        static private async Task BlockWindow(this Task operation, Window window)
        {
            var ctx = AddOverlay(window);
            try
            {
                // Finally removes the overlay whether the task completes, faults or is cancelled;
                // the exception still reaches the caller.
                await operation;
            }
            finally
            {
                HideOverlay(ctx);
            }
        }

        /// <summary>
        /// This task is shown until the operation completes.
        /// </summary>
        /// <param name="operation">Operation</param>
        /// <param name="window">Window to block</param>
        /// <returns></returns>
        static private async Task<TResult> BlockWindow<TResult>(this Task<TResult> operation, Window window)
        {
            var ctx = AddOverlay(window);
            try
            {
                // Same as the non-generic form, but the task's result is passed through to the
                // caller.
                return await operation;
            }
            finally
            {
                HideOverlay(ctx);
            }
        }

        private static Context AddOverlay(Window window)
        {
            Trace.LogEnter(nameof(BlockingProgress), nameof(AddOverlay), null, new object[] { window.Name });

            var ctx = new Context();

            // Only a Grid root is supported because the overlay is laid over the content as one
            // more Grid child.
            ctx.RootGrid = window.Content as Grid;

            if (ctx.RootGrid == null)
            {
                throw new InvalidOperationException("INTERNAL ERROR: not supported root element");
            }

            ctx.Overlay = new OperationProgressControl();

            // The spans cover every row and column. A Grid with no definitions reports zero but
            // still has one implicit row and column, hence the minimum of 1.
            Grid.SetColumnSpan(ctx.Overlay, Math.Max(ctx.RootGrid.ColumnDefinitions.Count, 1));
            Grid.SetRowSpan(ctx.Overlay, Math.Max(ctx.RootGrid.RowDefinitions.Count, 1));

            // Added as the last child, so with equal ZIndex it is drawn above the window's
            // existing content.
            ctx.RootGrid.Children.Add(ctx.Overlay);

            return ctx;
        }

        static private void HideOverlay(Context ctx)
        {
            Trace.LogEnter(nameof(BlockingProgress), nameof(HideOverlay));

            // Removes only this context's overlay instance, so several overlays on the same grid
            // come off independently.
            ctx.RootGrid.Children.Remove(ctx.Overlay);
        }

        #endregion
    }
}
