/*
 * Creates tooltips for WinForms controls and wires mouse handlers that show and hide them, and
 * also pushes view-model text into an UltraToolTipManager. The static CreateToolTip overloads all
 * end in the five-argument one, which applies the delays and optionally calls CreateEventHandlers.
 * When a tooltip has no text, CreateEventHandlers copies the control's Text into it and uses
 * reflection to subscribe to the first of TextChanged or ValueChanged, so the text keeps following
 * the control. Instance members are reached through the singleton I;
 * RegisterPictureBoxToTooltipManager stores bindings in a list that PropertyChangedOnModel scans
 * on every change notification.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ToolTip = Infragistics.Win.ToolTip;



namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    public class ToolTipHelper
    {
        #region Members

        /// <summary>
        /// Default delays in milliseconds, used whenever a negative delay is passed to
        /// CreateToolTip.
        /// </summary>
        private const int SHOW_AFTER = 250;
        private const int HIDE_AFTER = 10000;
        private const int HORZ_OFFSET = 0;
        private const int VERT_OFFSET = 0;

        private static ToolTipHelper _instance;
        /// <summary>
        /// Holds every picture-box registration; entries are added but never removed.
        /// </summary>
        private List<ToolTipManagerBindingInfo> _bindingInfoList;
        #endregion

        #region Constructor


        /// <summary>
        /// Runs once per application domain, so the null check always finds no instance yet.
        /// </summary>
        static ToolTipHelper()
        {
            if( _instance == null )
            {
                _instance = new ToolTipHelper();
            }
        }

        private ToolTipHelper()
        {
            this._bindingInfoList = new List<ToolTipManagerBindingInfo>();
        }

        #endregion

        #region Public

        public static ToolTip CreateToolTip(Control _forControl)
        {
            Trace.LogEnter("ToolTipHelper", "CreateToolTip");
            // Null text leaves the tooltip empty, so CreateEventHandlers takes its text from the
            // control.
            return CreateToolTip(_forControl, null, SHOW_AFTER, HIDE_AFTER, true);
        }

        public static ToolTip CreateToolTip(Control _forControl, string text)
        {
            Trace.LogEnter("ToolTipHelper", "CreateToolTip");
            return CreateToolTip(_forControl, text, SHOW_AFTER, HIDE_AFTER, true);
        }

        /// <summary>
        /// Tooltip factory method.
        /// </summary>
        /// <param name="forControl">The control to which the tooltip should be attached.</param>
        /// <param name="text">The text of the tooltip.</param>
        /// <param name="showAfter">Time, in milliseconds, the mouse has to hover over the control, 
        /// before the tooltip pops up. Negative values create a default setting (SHOW_AFTER).</param>
        /// <param name="hideAfter">Time, in milliseconds, the tooltip stays visible once popped up.
        /// Negative values create a default setting (HIDE_AFTER).</param>
        public static ToolTip CreateToolTip(Control forControl, string text, int showAfter, int hideAfter, bool createEventHandlers)
        {
            Trace.LogEnter("ToolTipHelper", "CreateToolTip");
            // Null or empty text leaves ToolTipText unset, and an unset text is what turns on text
            // tracking in CreateEventHandlers.
            ToolTip newToolTip = new ToolTip(forControl);
            //SETUP DEFAULT SETTINGS
            if( text != null && text != "" )
            {
                newToolTip.ToolTipText = text;
            }
            // Example: showAfter -1 gives 250 ms, while 0 is kept and shows the tooltip at once;
            // hideAfter -5 gives 10000 ms.
            newToolTip.InitialDelay = showAfter >= 0 ? showAfter : SHOW_AFTER;
            newToolTip.AutoPopDelay = hideAfter >= 0 ? hideAfter : HIDE_AFTER;
            newToolTip.DisplayShadow = true;
            if( createEventHandlers )
            {
                CreateEventHandlers(forControl, newToolTip);
            }

            return newToolTip;
        }

        public static void CreateEventHandlers(Control forControl, ToolTip forToolTip)
        {
            Trace.LogEnter("ToolTipHelper", "CreateEventHandlers");
            
            string _frmName = "";
            // The form name only labels the trace output; any exception from FindForm is swallowed
            // and the label stays empty.
            try
            {
                Form frm = forControl.FindForm();
                if( frm != null )
                {
                    _frmName = frm.Name;
                }
            }
            catch
            {
            }

            string _methodName = string.Format("{0}_MouseHover", forControl.Name);
            // Left and Top are relative to the parent, so they are converted through
            // Parent.PointToScreen; example: control at (10,20) in a parent whose client origin is
            // at screen (300,400) shows the tooltip at (310,420). A control without a parent
            // throws here, and the exception is caught and logged.
            forControl.MouseHover += delegate(object sender, EventArgs e)
            {
                Trace.LogEnter(_frmName, _methodName);
                try
                {
                    Control _c = sender as Control;
                    Point _p = new Point(_c.Left, _c.Top);
                    _p = _c.Parent.PointToScreen(_p);

                    forToolTip.Show(_p);
                }
                catch( Exception ex )
                {
                    Trace.LogError(GetExPlusMsg(_frmName, _methodName));
                    Trace.LogError(ex);
                }
            };

            string _leaveMethodName = string.Format("{0}_MouseLeave", forControl.Name);
            forControl.MouseLeave += delegate(object sender, EventArgs e)
            {
                Trace.LogEnter(_frmName, _leaveMethodName);
                try
                {
                    forToolTip.Hide();
                }
                catch( Exception ex )
                {
                    Trace.LogError(GetExPlusMsg(_frmName, _leaveMethodName));
                    Trace.LogError(ex);
                }
            };

            // Text tracking is wired only when the tooltip has no text of its own.
            if( forToolTip.ToolTipText == null || forToolTip.ToolTipText == "" )
            {
                //pick out the proper TextChange event
                string[] eventNames = { "TextChanged", "ValueChanged" };
                System.Reflection.EventInfo forControlEvent;
                // Names are tried in order and the loop breaks after the first event found, so at
                // most one text-tracking handler is attached.
                foreach( string s in eventNames )
                {
                    forControlEvent = forControl.GetType().GetEvent(s);

                    if( forControlEvent != null )
                    {
                        string _changedMethodName = string.Format("{0}_{1}", forControl.Name, s);
                        EventHandler forToolTipEvent = delegate(object sender, EventArgs e)
                        {
                            Trace.LogEnter(_frmName, _changedMethodName);
                            try
                            {
                                // Copies the control's current Text on every change, so the
                                // tooltip always shows the latest value.
                                forToolTip.ToolTipText = forControl.Text;
                            }
                            catch( Exception ex )
                            {
                                Trace.LogError(GetExPlusMsg(_frmName, _changedMethodName));
                                Trace.LogError(ex);
                            }
                        };

                        forControlEvent.AddEventHandler(forControl, forToolTipEvent);
                        break;
                    }
                }

                //set the control's text as the tootip's text
                if( forControl.Text != null )
                {
                    forToolTip.ToolTipText = forControl.Text;
                }
            }
        }

        #endregion



        #region NEW WPF-BINDING RELATED

        /// <summary>
        /// Writes the tooltip text once now and again on every PropertyChanged of the text binding,
        /// taking BoundProperty as the text.
        /// </summary>
        public void BindControlToViewModelError(UltraToolTipManager toolTipManager, Control control, ViewModelBase viewModel, int errorID)
        {
            IndexerBinding<int> visibleBindinMessage = new IndexerBinding<int>(control, "Visible", viewModel.HasError, errorID);
            IndexerBinding<int> textBindingToolTip = new IndexerBinding<int>(control, "Text", viewModel, errorID);
            textBindingToolTip.PropertyChanged += (sender, args) => 
            {
                IndexerBinding<int> indexerBinding = sender as IndexerBinding<int>;
                if (indexerBinding != null)
                {
                    SetPropertyValueOnControl(toolTipManager, control, indexerBinding);
                }
            };

            SetPropertyValueOnControl(toolTipManager, control, textBindingToolTip);
        }

        private void SetPropertyValueOnControl(UltraToolTipManager toolTipManager, Control control, IndexerBinding<int> indexerBinding)
        {
            // Replaces the whole tooltip info each time; a BoundProperty that is not a string
            // gives a null text.
            toolTipManager.SetUltraToolTip(control, new UltraToolTipInfo()
            {
                ToolTipTextFormatted = indexerBinding.BoundProperty as string
            });
        }

        #endregion

        #region OBSOLETE

        public void RegisterPictureBoxToTooltipManager(UltraToolTipManager toolTipManager, PictureBox pictureBox, System.ComponentModel.INotifyPropertyChanged componentModel, string propertyName)
        {
            RegisterPictureBoxToTooltipManager(toolTipManager, pictureBox, componentModel, propertyName, null);
        }

        public void RegisterPictureBoxToTooltipManager(UltraToolTipManager toolTipManager, PictureBox pictureBox, System.ComponentModel.INotifyPropertyChanged componentModel, string propertyName, object[] propertyIndexes)
        {
            // Each registration adds another subscription of the same handler to the model.
            componentModel.PropertyChanged += this.PropertyChangedOnModel;
            this._bindingInfoList.Add(new ToolTipManagerBindingInfo(toolTipManager, pictureBox, componentModel, propertyName, propertyIndexes));
        }

        private void PropertyChangedOnModel(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            foreach( ToolTipManagerBindingInfo bindingInfo in this._bindingInfoList )
            {
                // The model is matched by reference together with the property name, so only
                // bindings for the model that raised the change are refreshed.
                if( bindingInfo.ComponentModel == sender as System.ComponentModel.INotifyPropertyChanged && e.PropertyName == bindingInfo.PropertyName )
                {
                    SetPropertyValueOnControl(bindingInfo);
                }
            }
        }

        private static void SetPropertyValueOnControl(ToolTipManagerBindingInfo bindingInfo)
        {
            // The indexer parameter types come from the runtime types of the stored index values;
            // example: indexes {3} look for a string property with one int parameter. A null index
            // value would throw on GetType.
            List<Type> types = new List<Type>();

            if( bindingInfo.PropertyIndexes != null )
            {
                foreach( object o in bindingInfo.PropertyIndexes )
                {
                    types.Add(o.GetType());
                }
            }
            
            // The return type must be string; with no match the tooltip stays unchanged.
            PropertyInfo property = bindingInfo.ComponentModel.GetType().GetProperty(bindingInfo.PropertyName, typeof(string), types.ToArray());

            if( property != null )
            {
                string propertyValue = (string)property.GetValue(bindingInfo.ComponentModel, bindingInfo.PropertyIndexes);
                bindingInfo.ToolTipManager.SetUltraToolTip(bindingInfo.PictureBox, new UltraToolTipInfo()
                {
                    ToolTipTextFormatted = propertyValue
                });
            }
        }

        private static string GetExPlusMsg(String frmName, String methodName)
        {
            return string.Format("Exception caught in {0}.{1} (Dynamically created event-handler by ToolTipHelper.)\nSee the details below...", frmName, methodName);
        }

        #endregion



        #region PROPERTIES

        public static ToolTipHelper I
        {
            get
            {
                return _instance;
            }
        }

        #endregion
    }

    #region ToolTipBindingInfo

    /// <summary>
    /// Immutable record of one picture-box registration; all values are set in the constructor and
    /// have private setters.
    /// </summary>
    internal sealed class ToolTipManagerBindingInfo
    {
        #region CONSTRUCTOR

        internal ToolTipManagerBindingInfo(UltraToolTipManager toolTipManager, PictureBox pictureBox, System.ComponentModel.INotifyPropertyChanged componentModel, string propertyName, object[] propertyIndexes)
        {
            this.ToolTipManager = toolTipManager;
            this.PictureBox = pictureBox;
            this.ComponentModel = componentModel;
            this.PropertyName = propertyName;
            this.PropertyIndexes = propertyIndexes;
        }

        #endregion

        #region PROPERTIES

        internal UltraToolTipManager ToolTipManager
        {
            get;
            private set;
        }

        internal PictureBox PictureBox
        {
            get;
            private set;
        }

        internal System.ComponentModel.INotifyPropertyChanged ComponentModel
        {
            get;
            private set;
        }

        internal string PropertyName
        {
            get;
            private set;
        }

        internal object[] PropertyIndexes
        {
            get;
            private set;
        }

        #endregion
    }
    #endregion
}
